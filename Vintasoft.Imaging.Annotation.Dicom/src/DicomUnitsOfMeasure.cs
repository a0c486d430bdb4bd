/*
 * Lists three units of measure: Pixel, Display and Matrix.
 */
namespace Vintasoft.Imaging.Annotation.Dicom
{
	public enum DicomUnitsOfMeasure
	{
		Pixel,
		Display,
		Matrix
	}
}
