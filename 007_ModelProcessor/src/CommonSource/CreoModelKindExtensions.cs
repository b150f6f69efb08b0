/*
 * Maps CreoModelKind values to image resource keys and to import file types, and lists subsets of
 * kinds. Only Part, Assembly and Drawing convert to an import file type. AllCreoModelKinds returns
 * exactly those three, and AllSolidCreoModelKinds drops Drawing, so every element of either list
 * converts without throwing.
 */
using System;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource
{
    public static class CreoModelKindExtensions
    {
        public static string ToResourceImageKey(this CreoModelKind kind)
        {
            switch (kind)
            {
                case CreoModelKind.Assembly:
                    return "CreoAsmImg";
                case CreoModelKind.Part:
                    return "CreoPrtImg";
                case CreoModelKind.Drawing:
                    return "CreoDrwImg";
                case CreoModelKind.Frame:
                    return "CreoFrmImg";
                case CreoModelKind.Notebook:
                    return "CreoLayImg";
                case CreoModelKind.Manufacturing:
                    return "CreoMfgImg";
                case CreoModelKind.Sketch:
                    return "CreoS2dImg";
                default:
                    // Any kind without a case here throws, including integer values cast to the
                    // enum that name no member.
                    throw new ArgumentOutOfRangeException(nameof(kind), kind, null);
            }
        }

        public static ImportFileTypes ToImportFileType(this CreoModelKind kind)
        {
            switch (kind)
            {
                case CreoModelKind.Assembly:
                    return ImportFileTypes.Creo_Assembly;
                case CreoModelKind.Part:
                    return ImportFileTypes.Creo_Part;
                case CreoModelKind.Drawing:
                    return ImportFileTypes.Creo_Drawing;
                // Frame, Notebook, Manufacturing and Sketch have image keys but reach this throw.
                default:
                    throw new ArgumentOutOfRangeException(nameof(kind), kind, null);
            }
        }

        public static CreoModelKind[] AllCreoModelKinds()
        {
            // A new array is built on each call, so a caller can change it without affecting other
            // callers.
            return new CreoModelKind[]
            {
                CreoModelKind.Part,
                CreoModelKind.Assembly,
                CreoModelKind.Drawing,
            };
        }

        public static CreoModelKind[] AllSolidCreoModelKinds()
        {
            // Same kinds as AllCreoModelKinds, minus Drawing.
            return new CreoModelKind[]
            {
                CreoModelKind.Part,
                CreoModelKind.Assembly,
            };
        }
    }
}
