/*
 * Seven task categories numbered 0 to 6 with Adding first; there are no GTXml attributes.
 */
namespace ModelProcessor.Tasks.Attributes;

public enum TaskColor
{
	Adding,
	Removing,
	Changing,
	Environment,
	Variable,
	Filter,
	Report
}
