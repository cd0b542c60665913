/*
 * Converts values of the enum type given to its constructor, adding nothing to EnumConverter.
 */
namespace SolroFen.SqlFormatter.Options.ComponentModel
{
   using System;
   using System.ComponentModel;

   public class SpaceStyleWithNoSpaceEditor : EnumConverter
   {
      public SpaceStyleWithNoSpaceEditor(Type type)
         : base(type)
      {
      }
   }
}
