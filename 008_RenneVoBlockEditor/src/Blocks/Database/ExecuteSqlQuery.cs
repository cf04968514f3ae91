/*
 * Defines a block that runs a SQL query and stores the whole result as JSON in one fixed variable.
 * The block does not hold the connection string. Its config param names a user secure value, which
 * the generated method looks up at run time. If that value is empty, the method asks the user for
 * it and saves it back. Every run writes to the same General/SqlOutput variable.
 */
using Microsoft.Web.WebView2.WinForms;
using RenneVo.Core;
using RenneVo.DMS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using RenneVo.ScriptEditor;

namespace RenneVo.BlockEditor.Blocks.Database
{
    public class ExecuteSqlQuery : BlockBase
    {

        public ExecuteSqlQuery()
        {
            MethodName = "ExecuteSqlQuery";
            Type = "database_executesqlquery";
            BlockDisplayName = "Execute SQL Query              ";
            TooltipForHover = "Execute a SQL Query";
            Category = "Database";
            // The USERSECUREVALUE param gives the key under which the connection string is stored.
            // The TEXT param is passed unchanged to SqlCommand as the query.
            ConfigParams = new BlockConfigParam[] {
				new BlockConfigParam { Name = "ConnectionString", Type = BlockConfigType.USERSECUREVALUE, IsRequired = true },
                new BlockConfigParam { Name = "SQL Query", Type = BlockConfigType.TEXT, IsRequired = true }
            };

            // If GetParameterValue returns null or empty, a password dialog asks for the
            // connection string and SetParameterValue stores the answer under the same key. Any
            // dialog result other than OK throws. The output is a list of rows. Row 0 holds the
            // column names, and each later row holds values converted with Convert.ToString, so
            // DBNull becomes "". Only the first result set is read. Example: two rows with columns
            // Id and Name serialize as [["Id","Name"],["1","A"],["2","B"]].
            CSharpMethod = @" 
        public void ExecuteSqlQuery(string connectionStringUserSecureValueKey, string queryString)
        {
            Context.AddToLog(""Executing SQL Query "");

            //Get Secure Value for Connection String
            var connString = Context.GetParameterValue(connectionStringUserSecureValueKey);
            if (string.IsNullOrEmpty(connString))
            {
                var items = new EditItem[] { new EditItemPassword(""ConnectionString"", ""Enter SQL Connection String: "", """", true, 1) };
                var dialogResult = Context.PromptForEdit(items, ""Please Enter Value"", ""Please Enter Value"");
                if (dialogResult == DialogResult.OK)
                {
                    connString = items[0].Value;
                    Context.SetParameterValue(connectionStringUserSecureValueKey, connString);
                }
                else
                {
                    throw new Exception(""Please enter value for connection string"");
                }
            }

			var allData = new List<List<string>>();
            using (SqlConnection connection = new SqlConnection(connString))
            {
                SqlCommand command = new SqlCommand(queryString, connection);
                command.Connection.Open();
                var reader = command.ExecuteReader();
				
				
				var columns = new List<string>();
				for(int i=0;i<reader.FieldCount;i++)
				{
				   columns.Add(reader.GetName(i));
				}
				allData.Add(columns);

				while(reader.Read())
				{
					var rowData = new List<string>();
					for(int i=0;i<reader.FieldCount;i++)
					{
					   rowData.Add(Convert.ToString(reader.GetValue(i)));
					}
					allData.Add(rowData);
				}
            }
			
			var outputData = JsonConvert.SerializeObject(allData);
			VariableAccessor.SetValue(""General"",""SqlOutput"",outputData);
            Context.AddToLog(""Query Executed Successfully"");
        }

";

        }

    }
}
