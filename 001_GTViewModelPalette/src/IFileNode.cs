/*
 * Describes a named file entry whose child entries are exposed as a queryable set.
 */
using System.Linq;

namespace GTViewModelPalette;

public interface IFileNode
{
    string FileName { get; set; }

    IQueryable<IFileNode> FileNodes { get; }
}
