/*
 * Reads full_text from every row of tbl_msg in key_id order, using the connection string from the
 * loaded settings, and prints each text to the console followed by a blank line.
 */
using System;
using MySql.Data.MySqlClient;
using BaseCommonLibrary;

namespace aftn_db_dump
{
    class MainClass
    {
        public static void Main(string[] args)
        {
            Utils.LoadSettings((string[])null);
            var connection = new MySqlConnection(Utils.Settings.ConnectionString);
            connection.Open();
            var textSql = "SELECT full_text FROM tbl_msg ORDER BY key_id";
            var command = new MySqlCommand(textSql, connection);
            var reader = command.ExecuteReader();

            while (reader.Read())
            {
                var cell = reader[0];
                // A NULL cell prints no text, but the blank line below is still written, so every
                // row still gets a separator.
                if (!object.Equals(DBNull.Value, cell))
                {
                    var text = (string)cell;
                    Console.WriteLine(text);
                }
                Console.WriteLine();
            }
        }
    }
}
