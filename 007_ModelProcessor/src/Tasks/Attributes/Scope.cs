/*
 * Four section kinds, Header = 0 to Resources = 3, with no GTXml attributes.
 */
namespace ModelProcessor.Tasks.Attributes;

public enum Scope
{
	Header,
	Body,
	Footer,
	Resources
}
