// Stand-in for the GeneXus .NET runtime (GeneXus.Utils), written from this project's calls:
// the collections, 1-based as in GeneXus.
using System;
using System.Collections.Generic;
using GeneXus.Application;

namespace GeneXus.Utils
{
   public interface IGxCollection
   {
      int Count { get; }
      object Item( int index );
      void Add( object item, int index );
      void RemoveItem( int index );
      string GetString( int index );
   }

   public class GxUnknownObjectCollection : IGxCollection
   {
      protected List<object> items = new List<object>();

      public int Count
      {
         get { return items.Count; }
      }

      public object Item( int index )
      {
         return items[index - 1];
      }

      /// <summary>
      /// Index 0 appends; any other index inserts the item at that place.
      /// </summary>
      public void Add( object item, int index )
      {
         if ( index == 0 )
         {
            items.Add(item);
         }
         else
         {
            items.Insert(index - 1, item);
         }
      }

      public void RemoveItem( int index )
      {
         items.RemoveAt(index - 1);
      }

      public string GetString( int index )
      {
         return Convert.ToString(items[index - 1]);
      }
   }

   public class GxSimpleCollection : GxUnknownObjectCollection
   {
      public new string Item( int index )
      {
         return GetString(index);
      }
   }

   /// <summary>
   /// A collection of a structured type; the names describe its items as the callers declare them.
   /// </summary>
   public class GxObjectCollection : GxUnknownObjectCollection
   {
      public GxObjectCollection( IGxContext context, string itemName, string xmlNamespace, string typeName, string assemblyName )
      {
      }
   }

   [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
   public class ObjectCollectionAttribute : Attribute
   {
      public Type ItemType { get; set; }
   }
}
