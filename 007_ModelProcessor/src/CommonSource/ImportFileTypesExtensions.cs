/*
 * Maps each import file type to the extensions used to find its files on disk, building a fresh
 * array on each call.
 */
using System;

namespace ModelProcessor.CommonSource
{
    public static class ImportFileTypesExtensions
    {
        /// <summary>
        /// The file extensions (without dot, lower case) of the files of the type; a new type
        /// throws here until a case is added.
        /// </summary>
        public static string[] GetExtension(this ImportFileTypes type)
        {
            // Some types give two extensions, such as Step giving "stp" and "step" and Inventor
            // giving "ipt" and "iam", so a caller that flattens the results matches both. The
            // match is on the enum value alone, and the only default case is the one that throws.
            return type switch
            {
                ImportFileTypes.Creo_Part => ["prt"],
                ImportFileTypes.Creo_Assembly => ["asm"],
                ImportFileTypes.Creo_Drawing => ["drw"],
                ImportFileTypes.SolidWorks_Part => ["sldprt"],
                ImportFileTypes.SolidWorks_Assembly => ["sldasm"],
                ImportFileTypes.Catia_Part => ["catpart"],
                ImportFileTypes.Catia_Product => ["catproduct"],
                ImportFileTypes.Step => ["stp", "step"],
                ImportFileTypes.Iges => ["igs", "iges"],
                ImportFileTypes.Inventor => ["ipt", "iam"],
                ImportFileTypes.Parasolid => ["x_t", "x_b"],
                ImportFileTypes.Dwg => ["dwg"],
                ImportFileTypes.Dxf => ["dxf"],
                ImportFileTypes.Creo_Element => ["pkg"],
                ImportFileTypes.Solid_Edge => ["par", "psm"],
                ImportFileTypes.Zip => ["zip"],
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null),
            };
        }
    }
}
