/*
 * Describes one template sector: its name, a header line, a grid of SdtTemplateLine items, and two
 * collections of SdtTemplateDynamicElement kept apart for grid and header. It also holds Workingin
 * and Generator strings and Deleted, Hasgrid and Reverse flags. Each getter returns the stored
 * object itself, so adding lines or elements through a getter changes the sector. Construction
 * calls initialize, which creates every object member, so none is null until a caller assigns
 * null.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// A named part of a template: its header line, its grid lines and the programs that compute its tags.
   /// </summary>
   public class SdtTemplateSector
   {
      public SdtTemplateSector( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Name
      {
         get {
            return gxTv_SdtTemplateSector_Name ;
         }

         set {
            gxTv_SdtTemplateSector_Name = value;
         }

      }

      /// <summary>
      /// Deleted is a flag only: setting it removes the sector from no collection.
      /// </summary>
      public bool gxTpr_Deleted
      {
         get {
            return gxTv_SdtTemplateSector_Deleted ;
         }

         set {
            gxTv_SdtTemplateSector_Deleted = value;
         }

      }

      public string gxTpr_Workingin
      {
         get {
            return gxTv_SdtTemplateSector_Workingin ;
         }

         set {
            gxTv_SdtTemplateSector_Workingin = value;
         }

      }

      /// <summary>
      /// The setter keeps the reference it is given, so afterwards the caller and the sector share
      /// one line object.
      /// </summary>
      public SdtTemplateLine gxTpr_Header
      {
         get {
            return gxTv_SdtTemplateSector_Header ;
         }

         set {
            gxTv_SdtTemplateSector_Header = value;
         }

      }

      public GxObjectCollection gxTpr_Grid
      {
         get {
            return gxTv_SdtTemplateSector_Grid ;
         }

         set {
            gxTv_SdtTemplateSector_Grid = value;
         }

      }

      public string gxTpr_Generator
      {
         get {
            return gxTv_SdtTemplateSector_Generator ;
         }

         set {
            gxTv_SdtTemplateSector_Generator = value;
         }

      }

      /// <summary>
      /// Hasgrid is not derived from Grid: nothing here updates it when lines are added, so it can
      /// read false while Grid holds lines.
      /// </summary>
      public bool gxTpr_Hasgrid
      {
         get {
            return gxTv_SdtTemplateSector_Hasgrid ;
         }

         set {
            gxTv_SdtTemplateSector_Hasgrid = value;
         }

      }

      public bool gxTpr_Reverse
      {
         get {
            return gxTv_SdtTemplateSector_Reverse ;
         }

         set {
            gxTv_SdtTemplateSector_Reverse = value;
         }

      }

      /// <summary>
      /// The grid and header element collections are separate instances with the same item type, so
      /// adding to one leaves the other unchanged.
      /// </summary>
      public GxObjectCollection gxTpr_Dynamictagsgrid
      {
         get {
            return gxTv_SdtTemplateSector_Dynamictagsgrid ;
         }

         set {
            gxTv_SdtTemplateSector_Dynamictagsgrid = value;
         }

      }

      public GxObjectCollection gxTpr_Dynamictagsheader
      {
         get {
            return gxTv_SdtTemplateSector_Dynamictagsheader ;
         }

         set {
            gxTv_SdtTemplateSector_Dynamictagsheader = value;
         }

      }

      public void initialize( )
      {
         gxTv_SdtTemplateSector_Name = "";
         gxTv_SdtTemplateSector_Workingin = "";
         // Creating the header line also creates its context and its Sectors and Tags collections.
         // One new sector thus allocates seven objects: those four plus Grid and the two element
         // collections. The header's Sectors collection starts empty, so construction does not
         // recurse.
         gxTv_SdtTemplateSector_Header = new SdtTemplateLine(context);
         gxTv_SdtTemplateSector_Grid = new GxObjectCollection( context, "TemplateLine", "ObviTo", "SdtTemplateLine", "GeneXus.Programs");
         gxTv_SdtTemplateSector_Generator = "";
         gxTv_SdtTemplateSector_Dynamictagsgrid = new GxObjectCollection( context, "TemplateDynamicElement", "ObviTo", "SdtTemplateDynamicElement", "GeneXus.Programs");
         gxTv_SdtTemplateSector_Dynamictagsheader = new GxObjectCollection( context, "TemplateDynamicElement", "ObviTo", "SdtTemplateDynamicElement", "GeneXus.Programs");
      }

      protected IGxContext context ;
      protected string gxTv_SdtTemplateSector_Name ;
      protected bool gxTv_SdtTemplateSector_Deleted ;
      protected string gxTv_SdtTemplateSector_Workingin ;
      protected SdtTemplateLine gxTv_SdtTemplateSector_Header ;
      protected GxObjectCollection gxTv_SdtTemplateSector_Grid ;
      protected string gxTv_SdtTemplateSector_Generator ;
      protected bool gxTv_SdtTemplateSector_Hasgrid ;
      protected bool gxTv_SdtTemplateSector_Reverse ;
      protected GxObjectCollection gxTv_SdtTemplateSector_Dynamictagsgrid ;
      protected GxObjectCollection gxTv_SdtTemplateSector_Dynamictagsheader ;
   }

}
