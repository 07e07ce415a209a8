/*
 * Replaces each occurrence of one dynamic tag in an HTML sector with text produced by a program
 * named at run time. The tag is written as prefix, tag name and "[", then the parameters, then "]"
 * and postfix. templatereadtagwithparameter splits the sector around the next occurrence. The
 * program named in the dynamic element is loaded through the GeneXus class loader and receives the
 * template context, tag name, parameter text and a value slot. Whatever it leaves in that slot
 * becomes the replacement. The loop repeats on the rebuilt sector until no occurrence is found.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class templatereplacedynamictag : GXProcedure
   {
      public templatereplacedynamictag( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatereplacedynamictag( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// Only the sector text is returned by reference. The options, context and dynamic element
      /// are passed in, though the called program may change objects reached through them.
      /// </summary>
      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           ref string aP1_HtmlSector ,
                           SdtTemplateContext aP2_TemplateContext ,
                           SdtTemplateDynamicElement aP3_dynamicTag )
      {
         this.AV19TemplateOptions = aP0_TemplateOptions;
         this.AV12HtmlSector = aP1_HtmlSector;
         this.AV18TemplateContext = aP2_TemplateContext;
         this.AV8dynamicTag = aP3_dynamicTag;
         initialize();
         executePrivate();
         aP1_HtmlSector=this.AV12HtmlSector;
      }

      /// <summary>
      /// Queues a copy on the thread pool. The sector assigned back is the one set before queuing,
      /// not the replaced text.
      /// </summary>
      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_HtmlSector ,
                                 SdtTemplateContext aP2_TemplateContext ,
                                 SdtTemplateDynamicElement aP3_dynamicTag )
      {
         templatereplacedynamictag objtemplatereplacedynamictag;
         objtemplatereplacedynamictag = new templatereplacedynamictag();
         objtemplatereplacedynamictag.AV19TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacedynamictag.AV12HtmlSector = aP1_HtmlSector;
         objtemplatereplacedynamictag.AV18TemplateContext = aP2_TemplateContext;
         objtemplatereplacedynamictag.AV8dynamicTag = aP3_dynamicTag;
         objtemplatereplacedynamictag.context.SetSubmitInitialConfig(context);
         objtemplatereplacedynamictag.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplatereplacedynamictag);
         aP1_HtmlSector=objtemplatereplacedynamictag.AV12HtmlSector;
      }

      /// <summary>
      /// Writes a failure of the queued run to the event log under "Design" and throws it again.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templatereplacedynamictag)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         AV16tagName = AV8dynamicTag.gxTpr_Tag;
         // With default options and a tag named PRICE, the markers are %%PRICE[ and ]%%, so an
         // occurrence is written as %%PRICE[...]%% in the template.
         AV17tagStart = AV19TemplateOptions.gxTpr_Tagprefix + AV16tagName + "[";
         AV15tagEnd = "]" + AV19TemplateOptions.gxTpr_Tagpostfix;
         // Starts true so the loop body runs at least once. Each call to
         // templatereadtagwithparameter then sets it for the next pass.
         AV9found = true;
         while ( AV9found )
         {
            new templatereadtagwithparameter(context ).execute(  AV12HtmlSector,  AV17tagStart,  AV15tagEnd, out  AV9found, out  AV11HtmlPrev, out  AV10HtmlNext, out  AV13parametersStr) ;
            if ( AV9found )
            {
               // The program name is read again and trimmed on every pass. The class name is built
               // from its lower-case form, so MyGen loads GeneXus.Programs.mygen.
               AV14program = StringUtil.Trim( AV8dynamicTag.gxTpr_Proc);
               try
               {
                  // The arguments go in an array so the loaded execute can write back to them.
                  // When the array still has four elements after the call, all four are read back
                  // and element 3 becomes the replacement value.
                  args = new Object[] {AV18TemplateContext, AV16tagName, AV13parametersStr, AV20value} ;
                  GeneXus.Metadata.ClassLoader.WebExecute(AV14program, "GeneXus.Programs."+AV14program.ToLower().Trim(), new Object[] {context }, "execute", args);
                  if ( ( args != null ) && ( args.Length == 4 ) )
                  {
                     AV18TemplateContext = (SdtTemplateContext)(args[0]) ;
                     AV16tagName = (string)(args[1]) ;
                     AV13parametersStr = (string)(args[2]) ;
                     AV20value = (string)(args[3]) ;
                  }
               }
               catch ( GeneXus.Metadata.GxClassLoaderException )
               {
                  // When the class cannot be loaded, context.wjLoc gets a redirect target: the tag
                  // name, parameter text and value, each URL-encoded and separated by commas.
                  // .aspx is appended unless the name already ends with it. The replacement below
                  // still runs with AV20value as it stood before.
                  if ( ! ( AV14program.Trim().Length >= 6 && AV14program.Substring(AV14program.Trim().Length-5, 5) == ".aspx" ) )
                  {
                     context.wjLoc = AV14program+".aspx?"+GXUtil.UrlEncode(StringUtil.RTrim(AV16tagName))+","+GXUtil.UrlEncode(StringUtil.RTrim(AV13parametersStr))+","+GXUtil.UrlEncode(StringUtil.RTrim(AV20value));
                  }
                  else
                  {
                     context.wjLoc = AV14program+"?"+GXUtil.UrlEncode(StringUtil.RTrim(AV16tagName))+","+GXUtil.UrlEncode(StringUtil.RTrim(AV13parametersStr))+","+GXUtil.UrlEncode(StringUtil.RTrim(AV20value));
                  }
               }
               // The sector is rebuilt from the text before and after the occurrence with the
               // value between, and the next pass searches this rebuilt text.
               AV12HtmlSector = AV11HtmlPrev + AV20value + AV10HtmlNext;
            }
         }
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

      /// <summary>
      /// Clears the work strings, including AV20value, so the value slot starts empty on the first
      /// pass.
      /// </summary>
      public override void initialize( )
      {
         AV16tagName = "";
         AV17tagStart = "";
         AV15tagEnd = "";
         AV11HtmlPrev = "";
         AV10HtmlNext = "";
         AV13parametersStr = "";
         AV14program = "";
         AV20value = "";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private string AV16tagName ;
      private string AV17tagStart ;
      private string AV15tagEnd ;
      private string AV13parametersStr ;
      private string AV14program ;
      private string AV20value ;
      private bool AV9found ;
      private string AV12HtmlSector ;
      private string AV11HtmlPrev ;
      private string AV10HtmlNext ;
      private string aP1_HtmlSector ;
      private object[] args ;
      private SdtTemplateDynamicElement AV8dynamicTag ;
      private SdtTemplateContext AV18TemplateContext ;
      private SdtTemplateOptions AV19TemplateOptions ;
   }

}
