/*
 * Looks up one row of the Templates table by its numeric id and returns its id, name, description
 * and path, with surrounding blanks trimmed, in a new SdtSDTTemplate. The gettemplate procedure
 * builds a DataStoreProvider in initialize over the single cursor that gettemplate__default
 * defines. It binds the id as that cursor's only parameter, reads at most the first row, then
 * closes the cursor and runs cleanup. If no row matches, the returned object keeps whatever values
 * its constructor gave it. initialize must run before executePrivate because it creates the
 * buffers the provider fills.
 */
using System;
using System.Data;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Programs;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class gettemplate : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: it creates its own context and loads the data stores, and IsMain
      /// true makes cleanup close the connections afterwards.
      /// </summary>
      public gettemplate( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Constructor used when another program calls this one: it shares the caller's context, and
      /// IsMain false leaves the caller's connections open.
      /// </summary>
      public gettemplate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// A fresh SdtSDTTemplate is created on every call, so values from a previous call never
      /// reach the result.
      /// </summary>
      public void execute( short aP0_TemplateId ,
                           out SdtSDTTemplate aP1_SDTTemplate )
      {
         this.AV8TemplateId = aP0_TemplateId;
         this.AV9SDTTemplate = new SdtSDTTemplate(context) ;
         initialize();
         executePrivate();
         aP1_SDTTemplate=this.AV9SDTTemplate;
      }

      public SdtSDTTemplate executeUdp( short aP0_TemplateId )
      {
         this.AV8TemplateId = aP0_TemplateId;
         this.AV9SDTTemplate = new SdtSDTTemplate(context) ;
         initialize();
         executePrivate();
         aP1_SDTTemplate=this.AV9SDTTemplate;
         return AV9SDTTemplate ;
      }

      /// <summary>
      /// Queues the lookup on a thread pool worker that uses a separate instance with its own
      /// context set up by SetSubmitInitialConfig. The out value is read from this instance rather
      /// than the worker, right after queueing.
      /// </summary>
      public void executeSubmit( short aP0_TemplateId ,
                                 out SdtSDTTemplate aP1_SDTTemplate )
      {
         gettemplate objgettemplate;
         objgettemplate = new gettemplate();
         objgettemplate.AV8TemplateId = aP0_TemplateId;
         objgettemplate.AV9SDTTemplate = new SdtSDTTemplate(context) ;
         objgettemplate.context.SetSubmitInitialConfig(context);
         objgettemplate.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objgettemplate);
         aP1_SDTTemplate=this.AV9SDTTemplate;
      }

      /// <summary>
      /// Runs on the pool thread; any exception is written to the event log under "Design" and then
      /// rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gettemplate)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         /* Using cursor P001S2 */
         pr_default.execute(0, new Object[] {AV8TemplateId});
         // Status 101 from the provider marks the end of the result set. The body copies the first
         // row and breaks, so at most one row is read even if several were returned.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A5TemplateId = P001S2_A5TemplateId[0];
            A6TemplateNombre = P001S2_A6TemplateNombre[0];
            A7TemplateDescripcion = P001S2_A7TemplateDescripcion[0];
            A8TemplatePath = P001S2_A8TemplatePath[0];
            AV9SDTTemplate.gxTpr_Templateid = A5TemplateId;
            AV9SDTTemplate.gxTpr_Templatenombre = StringUtil.Trim( A6TemplateNombre);
            AV9SDTTemplate.gxTpr_Templatedescripcion = StringUtil.Trim( A7TemplateDescripcion);
            AV9SDTTemplate.gxTpr_Templatepath = StringUtil.Trim( A8TemplatePath);
            break;
         }
         // The cursor is closed whether or not a row was found.
         pr_default.close(0);
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Connections are closed only when this procedure created its own context.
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
         // One-element arrays act as fetch buffers: getResults writes each column into slot 0, and
         // executePrivate reads slot 0 after the fetch.
         P001S2_A5TemplateId = new short[1] ;
         P001S2_A6TemplateNombre = new string[] {""} ;
         P001S2_A7TemplateDescripcion = new string[] {""} ;
         P001S2_A8TemplatePath = new string[] {""} ;
         A6TemplateNombre = "";
         A7TemplateDescripcion = "";
         A8TemplatePath = "";
         // The buffer order here must match buf[0] to buf[3] in getResults, because the provider
         // passes this array through unchanged by position.
         pr_default = new DataStoreProvider(context, new gettemplate__default(),
            new Object[][] {
                new Object[] {
               P001S2_A5TemplateId, P001S2_A6TemplateNombre, P001S2_A7TemplateDescripcion, P001S2_A8TemplatePath
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV8TemplateId ;
      private short A5TemplateId ;
      private string scmdbuf ;
      private string A6TemplateNombre ;
      private string A7TemplateDescripcion ;
      private string A8TemplatePath ;
      private IGxDataStore dsDefault ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
      private short[] P001S2_A5TemplateId ;
      private string[] P001S2_A6TemplateNombre ;
      private string[] P001S2_A7TemplateDescripcion ;
      private string[] P001S2_A8TemplatePath ;
      private SdtSDTTemplate aP1_SDTTemplate ;
      private SdtSDTTemplate AV9SDTTemplate ;
   }

   /// <summary>
   /// Holds the static SQL definition for the lookup and maps the parameter and the result columns
   /// to and from the buffers set up in initialize.
   /// </summary>
   public class gettemplate__default : DataStoreHelperBase, IDataStoreHelper
   {

      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static, so every instance shares it; cursorDefinitions builds it once, on first use.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP001S2;
            prmP001S2 = new Object[] {
            new Object[] {"@AV8TemplateId",SqlDbType.SmallInt,4,0}
            };
            // The parameter name matches the @AV8TemplateId placeholder in the SQL. WITH (NOLOCK)
            // reads without taking shared locks, so uncommitted rows can be returned.
            def= new CursorDef[] {
                new CursorDef("P001S2", "SELECT [TemplateId], [TemplateNombre], [TemplateDescripcion], [TemplatePath] FROM [Templates] WITH (NOLOCK) WHERE [TemplateId] = @AV8TemplateId ORDER BY [TemplateId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP001S2,1,0,false,true )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Column ordinals start at 1. The second getString argument is the field length
               // read: 40, 100 and 256 characters.
               case 0 :
                  ((short[]) buf[0])[0] = rslt.getShort(1);
                  ((string[]) buf[1])[0] = rslt.getString(2, 40);
                  ((string[]) buf[2])[0] = rslt.getString(3, 100);
                  ((string[]) buf[3])[0] = rslt.getString(4, 256);
                  return;
         }
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         switch ( cursor )
         {
               case 0 :
                  // Binds the template id as parameter 1, matching the single entry in prmP001S2.
                  stmt.SetParameter(1, (short)parms[0]);
                  return;
         }
      }

   }

}
