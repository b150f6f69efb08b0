/*
 * Two message display options: None is fixed at 0, and Default is therefore implicitly 1.
 */
namespace ModelProcessor.Const
{
    public enum GTShowMessageConst
    {
        None = 0,
        Default,
    }
}
