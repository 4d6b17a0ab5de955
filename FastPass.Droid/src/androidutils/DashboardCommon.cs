/*
 * Fixed dashboard status and action labels: one English set and two Spanish sets, suffixed ES and
 * MX. The $ prefix has no placeholders to fill, so each value is a plain string literal.
 */
using System.Collections.Generic;

namespace FastPass.Droid.androidutils
{
    public static class DashBoardCommon
    {
        public static bool ShowThirdRow = true;
        public static string GenerateFirmQuote = $"Generate Firm Quote";
        public static string MoreInfo = $"More Info Required";
        public static string QuoteList = $"Quote List";
        public static string PrintDocument = $"Print Lease Documents";

        /// <summary>
        /// CreditDeclained and EditRequest have no counterpart in the suffixed sets.
        /// </summary>
        public static string CreditDeclained = $"CREDIT REQUEST DECLINED";
        public static string WithDrawn = $"WITHDRAWN";
        public static string Expired = $"EXPIRED";
        public static string EditRequest = $"Edit Credit Request";

        // for QAS
        public static string GenerateFirmQuoteES = $"Generar cotización en firme";
        public static string MoreInfoES = $"SE REQUIERE MÁS INFORMACIÓN";
        public static string QuoteListES = $"Presupuestar lista";
        public static string PrintDocumentES = $"Imprimir documentos de arrendamiento";
        public static string CreditDeclainedES = $"Solicitud de Credito rechazada";
        public static string WithDrawnES = $"Cancelado";
        public static string ExpiredES = $"Muerto";

        // for QAS
        public static string GenerateFirmQuoteMX = $"Generar cotización en firme";
        public static string MoreInfoMX = $"SE REQUIERE MÁS INFORMACIÓN";
        public static string QuoteListMX = $"Presupuestar lista";
        public static string PrintDocumentMX = $"Imprimir documentos de arrendamiento";
        public static string CreditReqDeclinedMX = $"Solicitud de Credito rechazada";
        public static string WithDrawnMX = $"Cancelado";
        public static string ExpiredMX = $"Muerto";
    }
}
