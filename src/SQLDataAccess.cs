/*
 * Static helpers run SQL text or stored procedures against SQL Server through ADO.NET and return
 * an affected-row count, a live reader or a filled DataSet.
 */
namespace NTBS {
	using System.Data;
	using System.Data.SqlClient;

	public sealed class SQLDataAccess
	{
		public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText)
		{
			SqlCommand cmd=new SqlCommand(commandText,connection);
			cmd.CommandType=commandType;
			// The connection must already be open, because this overload never opens it.
			return cmd.ExecuteNonQuery();
		}

		public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			// A connection the caller opened stays open after the reader is done; one opened here
			// gets CloseConnection, so closing the reader also closes the connection.
			CommandBehavior behavior=CommandBehavior.Default;
			if(connection.State!=ConnectionState.Open)
			{
				connection.Open();
				behavior=CommandBehavior.CloseConnection;
			}
			SqlCommand cmd=new SqlCommand(commandText,connection);
			cmd.CommandType=commandType;
			cmd.Parameters.AddRange(commandParameters);
			return cmd.ExecuteReader(behavior);
		}

		public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText)
		{
			// The new connection starts closed, so the overload above opens it and the reader owns
			// it.
			return ExecuteReader(new SqlConnection(connectionString),commandType,commandText);
		}

		public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
		{
			SqlDataAdapter mydata=new SqlDataAdapter(commandText,connectionString);
			mydata.SelectCommand.CommandType=commandType;
			DataSet ds=new DataSet();
			// Fill opens and closes the connection built from the string by itself.
			mydata.Fill(ds);
			return ds;
		}
	}
}
