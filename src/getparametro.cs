/*
 * Looks up one named row in the Parametros table and returns its value with surrounding blanks
 * trimmed. execute stores the name, initialize builds the data store provider around one-element
 * buffer arrays, and executePrivate runs cursor 0, whose rows getparametro__default copies into
 * those buffers on each read. Rows come in ParId order and each one overwrites the result, so the
 * last matching row wins; with no match the result stays an empty string. cleanup closes
 * connections only when the object built its own context.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Programs;
using GeneXus.Configuration;
using GeneXus.Mail;
using GeneXus.Notifications;
using GeneXus.Resources;
using GeneXus.Management;
namespace GeneXus.Programs
{
   public class getparametro : GXProcedure
   {
      public getparametro( )
      {
         // This object creates its own context, so IsMain is true and cleanup closes the
         // connections this context opens.
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore( "Default");
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Runs inside the caller's context; IsMain is false so cleanup leaves the caller's
      /// connections open.
      /// </summary>
      public getparametro( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
         dsDefault = context.GetDataStore( "Default");
      }

      public void release( )
      {
      }

      public void execute( string aP0_ParNombre ,
                           out string aP1_ParValor )
      {
         this.AV8ParNombre = aP0_ParNombre;
         this.AV9ParValor = "" ;
         // initialize has to run first, because it creates pr_default and the row buffers that
         // executePrivate reads.
         initialize();
         executePrivate();
         aP1_ParValor=this.AV9ParValor;
      }

      public string executeUdp( string aP0_ParNombre )
      {
         execute(aP0_ParNombre, out aP1_ParValor);
         return AV9ParValor ;
      }

      public void executeSubmit( string aP0_ParNombre ,
                                 out string aP1_ParValor )
      {
         getparametro objgetparametro;
         objgetparametro = new getparametro();
         objgetparametro.AV8ParNombre = aP0_ParNombre;
         objgetparametro.AV9ParValor = "" ;
         // The submitted copy gets its own context, configured from this one, and its own buffers
         // before it is queued.
         objgetparametro.context.SetSubmitInitialConfig(context);
         objgetparametro.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objgetparametro);
         aP1_ParValor=this.AV9ParValor;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((getparametro)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Failures in the queued job are written to the event log under "Design" and then
            // thrown again.
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         /* Using cursor P001Q2 */
         pr_default.execute(0, new Object[] {AV8ParNombre});
         // Status 101 from the provider ends the loop, so a name with no rows skips the body
         // entirely.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A2ParNombre = P001Q2_A2ParNombre[0];
            A4ParValor = P001Q2_A4ParValor[0];
            A1ParId = P001Q2_A1ParId[0];
            // Each row overwrites the result: if rows with ParId 3 and 7 match, the value of ParId
            // 7 is returned, and a stored "  on " comes back as "on".
            AV9ParValor = StringUtil.Trim( A4ParValor);
            pr_default.readNext(0);
         }
         pr_default.close(0);
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         scmdbuf = "";
         // One-element arrays: getResults writes slot 0 of each on every read, and executePrivate
         // copies them out before readNext overwrites them.
         P001Q2_A2ParNombre = new string[] {""} ;
         P001Q2_A4ParValor = new string[] {""} ;
         P001Q2_A1ParId = new int[1] ;
         A2ParNombre = "";
         A4ParValor = "";
         // The buffer order here must match buf[0], buf[1] and buf[2] in getResults: name, value,
         // id.
         pr_default = new DataStoreProvider(context, new getparametro__default(),
            new Object[][] {
                new Object[] {
               P001Q2_A2ParNombre, P001Q2_A4ParValor, P001Q2_A1ParId
               }
            }
         );
         context.Gx_err = 0;
      }

      private int A1ParId ;
      private string AV8ParNombre ;
      private string AV9ParValor ;
      private string scmdbuf ;
      private string A2ParNombre ;
      private string A4ParValor ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P001Q2_A2ParNombre ;
      private string[] P001Q2_A4ParValor ;
      private int[] P001Q2_A1ParId ;
      private string aP1_ParValor ;
   }

   public class getparametro__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         // def is static, so the cursor definition is built once and shared by every instance.
         if ( def == null )
         {
            Object[] prmP001Q2;
            // The name is sent as a 40-character Char parameter; the query's RTRIM(LTRIM(...))
            // strips blanks from it before comparing.
            prmP001Q2 = new Object[] {
            new Object[] {"@AV8ParNombre",SqlDbType.Char,40,0}
            };
            // WITH (NOLOCK) reads without taking shared locks, so rows not yet committed can be
            // returned.
            def = new CursorDef[] {
                new CursorDef("P001Q2", "SELECT [ParNombre], [ParValor], [ParId] FROM [Parametros] WITH (NOLOCK) WHERE [ParNombre] = RTRIM(LTRIM(@AV8ParNombre)) ORDER BY [ParId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP001Q2, 100,0,false,false )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 40);
                  ((string[]) buf[1])[0] = rslt.getString(2, 255);
                  ((int[]) buf[2])[0] = rslt.getInt(3);
                  break;
         }
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         switch ( cursor )
         {
               case 0 :
                  // parms[0] is the name passed in pr_default.execute(0, ...).
                  stmt.SetParameter(1, (string)parms[0]);
                  break;
         }
      }

   }

}
