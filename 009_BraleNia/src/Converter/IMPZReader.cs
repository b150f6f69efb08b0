/*
 * Declares reading an MPZ file and writing an MPX file.
 */
using System;

namespace BraleNia.Converter
{
    public interface IMPZReader
    {
        void ReadMPZ(FileInfo mpz);
        void WriteMPX(FileInfo mpx);
    }
}
