/*
 * Marker attribute with no data, allowed only on constructors, once per constructor and not
 * inherited; warning 1591 about missing XML comments is turned off around it.
 */
#pragma warning disable 1591

namespace calsato.TinyIoC
{
   using System;

   /// <summary>
   /// Attribute for constructors
   /// </summary>
   [AttributeUsage(AttributeTargets.Constructor, Inherited = false, AllowMultiple = false)]
   public sealed class TinyIoCConstructorAttribute : Attribute
   {
      public TinyIoCConstructorAttribute() { }
   }
}
#pragma warning restore 1591
