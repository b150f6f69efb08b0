/*
 * Exception carrying only a path, read back through its Path property.
 */
namespace ModelProcessor.CommonSource.Data;

public class LegacyTaskListException(string path): Exception
{
	public string Path => path;
}
