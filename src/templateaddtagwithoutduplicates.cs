/*
 * Puts a tag into a list of tags keyed by name without creating a second entry of the same name.
 * executePrivate scans from position 1 and stops at the first item whose name matches. With concat
 * set, the tag's value is appended to that item's value; otherwise the item is replaced at the
 * same position. With no match, the tag is added through Add with position 0. The list object
 * passed in is changed in place, so the caller's reference sees the result.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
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
   public class templateaddtagwithoutduplicates : GXProcedure
   {
      public templateaddtagwithoutduplicates( )
      {
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templateaddtagwithoutduplicates( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
      }

      public void release( )
      {
      }

      public void execute( ref GeneXus.Utils.IGxCollection aP0_list ,
                           SdtTemplateTag aP1_tag ,
                           bool aP2_concat )
      {
         this.AV8list = aP0_list;
         this.AV9tag = aP1_tag;
         this.AV12concat = aP2_concat;
         initialize();
         executePrivate();
         aP0_list=this.AV8list;
      }

      public void executeSubmit( ref GeneXus.Utils.IGxCollection aP0_list ,
                                 SdtTemplateTag aP1_tag ,
                                 bool aP2_concat )
      {
         templateaddtagwithoutduplicates objtemplateaddtagwithoutduplicates;
         objtemplateaddtagwithoutduplicates = new templateaddtagwithoutduplicates();
         objtemplateaddtagwithoutduplicates.AV8list = aP0_list;
         objtemplateaddtagwithoutduplicates.AV9tag = aP1_tag;
         objtemplateaddtagwithoutduplicates.AV12concat = aP2_concat;
         objtemplateaddtagwithoutduplicates.context.SetSubmitInitialConfig(context);
         objtemplateaddtagwithoutduplicates.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtemplateaddtagwithoutduplicates);
         // The reference handed back is the same collection the queued job modifies, so changes
         // appear in it once the job has run.
         aP0_list=objtemplateaddtagwithoutduplicates.AV8list;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templateaddtagwithoutduplicates)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         AV11i = 1;
         while ( AV11i <= AV8list.Count )
         {
            // Collection positions run from 1 to Count.
            AV10node = ((SdtTemplateTag)AV8list.Item(AV11i));
            // Only the first item with a matching name is touched; any later duplicates already in
            // the list stay as they are.
            if ( ( StringUtil.StrCmp(AV10node.gxTpr_Name, AV9tag.gxTpr_Name) == 0 ) )
            {
               if ( AV12concat )
               {
                  // Appends with no separator: values "ab" and "cd" give "abcd". The existing item
                  // is kept and the passed tag itself is not stored.
                  AV10node.gxTpr_Value = AV10node.gxTpr_Value + AV9tag.gxTpr_Value;
               }
               else
               {
                  // Removing and then adding at the same position keeps the order: a match at 2 in
                  // [A, B, C] gives [A, tag, C].
                  AV8list.RemoveItem(AV11i);
                  AV8list.Add(AV9tag, AV11i);
               }
               // The early return skips the cleanup call at the end of the method, so it is called
               // here.
               cleanup();
               return;
            }
            AV11i = (short)(AV11i+1);
         }
         AV8list.Add(AV9tag, 0);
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
         // Placeholder only; the loop replaces it with list items before reading it.
         AV10node = new SdtTemplateTag(context);
         context.Gx_err = 0;
      }

      private short AV11i ;
      private bool AV12concat ;
      private GeneXus.Utils.IGxCollection aP0_list ;
      [ObjectCollection(ItemType=typeof( SdtTemplateTag ))]
      private GeneXus.Utils.IGxCollection AV8list ;
      private SdtTemplateTag AV9tag ;
      private SdtTemplateTag AV10node ;
   }

}
