/*
 * Attribute for classes that stores one subfolder string, set when constructed and exposed
 * read-only through Subfolder.
 */
using System;

namespace BraleNia.Converter
{
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ProjectDirSubfolder : Attribute
    {
        private string m_subfolder;

        public string Subfolder => m_subfolder;

        public ProjectDirSubfolder(string subfolder)
        {
            m_subfolder = subfolder;
        }
    }
}
