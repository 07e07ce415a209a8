// Stand-in for the GeneXus .NET runtime (GeneXus.Metadata), written from this project's calls:
// runs a program found by its class name, through reflection.
using System;
using System.Reflection;

namespace GeneXus.Metadata
{
   public class GxClassLoaderException : Exception
   {
      public GxClassLoaderException( string message ) : base(message)
      {
      }
   }

   public class ClassLoader
   {
      /// <summary>
      /// Makes className with ctorArgs and calls method with args; ref and out values come back in
      /// args.
      /// </summary>
      public static void WebExecute( string program, string className, Object[] ctorArgs, string method, Object[] args )
      {
         Type type = null;
         foreach ( Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
         {
            type = assembly.GetType(className, false, true);
            if ( type != null )
            {
               break;
            }
         }
         if ( type == null )
         {
            throw new GxClassLoaderException("Program " + program + " (" + className + ") not found");
         }
         object instance = Activator.CreateInstance(type, ctorArgs);
         try
         {
            type.InvokeMember(method, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, instance, args);
         }
         catch ( TargetInvocationException e )
         {
            throw e.InnerException;
         }
      }
   }
}
