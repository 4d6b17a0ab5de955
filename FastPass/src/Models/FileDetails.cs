/*
 * Holds one generated file with the ids it belongs to; the Int64 ids default to 0 and the content
 * is raw bytes.
 */
using System;

namespace FastPass.Models
{
    public class FileDetails
    {
		public Int64 DetailedQuoteId { get; set; }
		public Int64 QuickQuoteId { get; set; }
		public Int64 FirmQuoteId { get; set; }
		public Int64 AppId { get; set; }
		public string FileDescription { get; set; }
		public string FileName { get; set; }
		public Byte[] FileContent { get; set; }
    }
}
