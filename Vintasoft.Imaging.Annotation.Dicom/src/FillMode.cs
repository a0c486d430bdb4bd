/*
 * Lists two fill modes for annotations: Solid and Stippled.
 */
namespace Vintasoft.Imaging.Annotation.Dicom
{
	public enum FillMode
	{
		Solid,
		Stippled
	}
}
