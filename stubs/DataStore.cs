// Stand-in for the GeneXus .NET runtime (GeneXus.Data.NTier), written from this project's calls.
// SQL Server can't be had here: the "Default" store runs the cursors' SQL on SQLite through
// Mono.Data.Sqlite, with only the SQL Server table hint WITH (NOLOCK) dropped.
using System;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using GeneXus.Application;
using Mono.Data.Sqlite;

namespace GeneXus.Data.NTier
{
   public interface IGxDataStore
   {
      string Name { get; }
      string ConnectionString { get; }
      SqliteConnection Connection { get; }
      void Close( );
   }

   /// <summary>
   /// A database named in the application's connection strings; it connects on first use.
   /// </summary>
   public class GxDataStore : IGxDataStore
   {
      private SqliteConnection connection ;

      public GxDataStore( string name, string connectionString )
      {
         Name = name;
         ConnectionString = connectionString;
      }

      public string Name { get; private set; }

      public string ConnectionString { get; private set; }

      public SqliteConnection Connection
      {
         get {
            if ( connection == null )
            {
               connection = new SqliteConnection(ConnectionString);
               connection.Open();
            }
            return connection;
         }
      }

      public void Close( )
      {
         if ( connection != null )
         {
            connection.Close();
            connection = null;
         }
      }
   }

   public class DataStoreUtil
   {
      /// <summary>
      /// Gives the context its "Default" store from the connection string named Default in the
      /// application's configuration (web.config for the site, App.config for a program).
      /// </summary>
      public static void LoadDataStores( IGxContext context )
      {
         ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Default"];
         if ( settings != null )
         {
            context.AddDataStore(new GxDataStore("Default", settings.ConnectionString));
         }
      }
   }

   [Flags]
   public enum GxErrorMask
   {
      GX_NOMASK = 0,
      GX_MASKLOOPLOCK = 4
   }

   public interface IFieldGetter
   {
      string getString( int column, int length );
      short getShort( int column );
      int getInt( int column );
   }

   public interface IFieldSetter
   {
      void SetParameter( int index, object value );
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
   }

   public class DataStoreHelperBase
   {
   }

   /// <summary>
   /// A statement and the parameters it takes, each defined as {name, SqlDbType, size, scale}.
   /// </summary>
   public class CursorDef
   {
      public CursorDef( string name, string stmt, bool current, GxErrorMask errMask, bool forUpdate, IDataStoreHelper parent, Object[] parmBinds, int blockSize, int cachingCategory, bool hasNested, bool isForFirst )
      {
         Name = name;
         Stmt = stmt;
         ParmBinds = parmBinds;
      }

      public string Name { get; private set; }

      public string Stmt { get; private set; }

      public Object[] ParmBinds { get; private set; }
   }

   public interface ICursor
   {
      CursorDef Definition { get; }
   }

   public class Cursor : ICursor
   {
      public Cursor( CursorDef def )
      {
         Definition = def;
      }

      public CursorDef Definition { get; private set; }
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def)
      {
      }
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor, Object[] parms );
      short getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   /// <summary>
   /// Runs a helper's cursors on the context's "Default" store and reads each row into the
   /// cursor's buffers; the status is 0 on a row and 101 past the last one.
   /// </summary>
   public class DataStoreProvider : IDataStoreProvider
   {
      private IGxContext context ;
      private IDataStoreHelper helper ;
      private Object[][] buffers ;
      private ICursor[] cursors ;
      private IDataReader[] readers ;
      private short[] status ;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         readers = new IDataReader[cursors.Length];
         status = new short[cursors.Length];
      }

      public void execute( int cursor, Object[] parms )
      {
         close(cursor);
         CursorDef def = cursors[cursor].Definition;
         SqliteCommand command = context.GetDataStore("Default").Connection.CreateCommand();
         command.CommandText = Regex.Replace(def.Stmt, @"\s+WITH\s*\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
         helper.setParameters(cursor, new FieldSetter(command, def.ParmBinds), parms);
         readers[cursor] = command.ExecuteReader();
         readNext(cursor);
      }

      public short getStatus( int cursor )
      {
         return status[cursor];
      }

      public void readNext( int cursor )
      {
         if ( readers[cursor] != null && readers[cursor].Read() )
         {
            status[cursor] = 0;
            helper.getResults(cursor, new FieldGetter(readers[cursor]), buffers[cursor]);
         }
         else
         {
            status[cursor] = 101;
         }
      }

      public void close( int cursor )
      {
         if ( readers[cursor] != null )
         {
            readers[cursor].Close();
            readers[cursor] = null;
         }
      }

      private class FieldSetter : IFieldSetter
      {
         private SqliteCommand command ;
         private Object[] parmBinds ;

         public FieldSetter( SqliteCommand command, Object[] parmBinds )
         {
            this.command = command;
            this.parmBinds = parmBinds;
         }

         public void SetParameter( int index, object value )
         {
            command.Parameters.AddWithValue((string)((Object[])parmBinds[index - 1])[0], value);
         }
      }

      /// <summary>
      /// Reads the columns of the current row, from 1; char columns come back padded to their
      /// length, as from a char field.
      /// </summary>
      private class FieldGetter : IFieldGetter
      {
         private IDataReader reader ;

         public FieldGetter( IDataReader reader )
         {
            this.reader = reader;
         }

         public string getString( int column, int length )
         {
            return reader.IsDBNull(column - 1) ? "".PadRight(length) : Convert.ToString(reader.GetValue(column - 1)).PadRight(length);
         }

         public short getShort( int column )
         {
            return reader.IsDBNull(column - 1) ? (short)0 : Convert.ToInt16(reader.GetValue(column - 1));
         }

         public int getInt( int column )
         {
            return reader.IsDBNull(column - 1) ? 0 : Convert.ToInt32(reader.GetValue(column - 1));
         }
      }
   }
}
