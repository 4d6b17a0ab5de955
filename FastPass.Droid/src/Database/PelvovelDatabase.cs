using System.Collections.Generic;
using System.IO;
using Android.Content;
using FastPass.Models;
using SQLite;

namespace FastPass.Droid.Database
{
    /// <summary>
    /// The local SQLite store of the notification messages: one table of MessageDetail rows in a
    /// database file in the app's files folder. Every call opens its own connection and closes it
    /// again, so instances made on different screens share the same rows.
    /// </summary>
    public class PelvovelDatabase
    {
        private const string DatabaseFileName = "pelvovel.db3";
        private readonly string databasePath;

        public PelvovelDatabase(Context context)
        {
            databasePath = Path.Combine(context.FilesDir.AbsolutePath, DatabaseFileName);
        }

        /// <summary>
        /// Creates the database file and the message table if they do not exist yet.
        /// </summary>
        public void createDatabase()
        {
            using (SQLiteConnection connection = new SQLiteConnection(databasePath))
            {
                connection.CreateTable<MessageDetail>();
            }
        }

        /// <summary>
        /// Drops the message table with all its rows; the next insert or read makes it again.
        /// </summary>
        public void DeleteTable()
        {
            using (SQLiteConnection connection = new SQLiteConnection(databasePath))
            {
                connection.DropTable<MessageDetail>();
            }
        }

        public void InsertIntoTable(MessageDetail messageDetail)
        {
            using (SQLiteConnection connection = new SQLiteConnection(databasePath))
            {
                connection.CreateTable<MessageDetail>();
                connection.Insert(messageDetail);
            }
        }

        /// <summary>
        /// Every stored message in the order it was inserted; an empty list when none is stored.
        /// </summary>
        public List<MessageDetail> GetNotifications()
        {
            using (SQLiteConnection connection = new SQLiteConnection(databasePath))
            {
                connection.CreateTable<MessageDetail>();
                return connection.Table<MessageDetail>().ToList();
            }
        }
    }
}
