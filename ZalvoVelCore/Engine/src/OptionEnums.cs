/*
 * Two enumerations: a near, center or far template position, and a split option.
 */
namespace ZalvoVel
{
	public enum TemplatePosition
	{
		near,
		center,
		far
	}

	public enum SplitOption
	{
		pages,
		text,
		condition
	}
}
