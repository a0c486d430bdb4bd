/*
 * Holds angle constants and helpers that move, scale and rotate arrays of System.Drawing points,
 * find their bounding box and normalize angles in degrees. The overloads funnel into three
 * workers: OffsetPoints, Zoom and GetRotatedPoint. The array helpers overwrite the caller's array
 * in place, so a caller needing the original coordinates must copy it first. Only GetBoundingBox
 * checks for a null or empty array.
 */
namespace Core
{
	internal static class MathConstants
	{
		/// <summary>
		/// A degree value times this gives radians, e.g. 90 * this equals HalfPi.
		/// </summary>
		internal const double DegreesToRadians = 0.017453292519943295;

		internal const double QuarterPi = 0.7853981633974483;

		internal const double HalfPi = 1.5707963267948966;

		internal const double Pi = 3.141592653589793;

		internal const double Sqrt2 = 1.4142135623730951;

		internal const float Sqrt2Single = 1.4142135f;

		/// <summary>Moves each point by (dx, dy), in place.</summary>
		internal static void OffsetPoints(System.Drawing.PointF[] points, float dx, float dy)
		{
			// Reading Length on a null array throws NullReferenceException, since there is no
			// guard here.
			for (int i = 0; i < points.Length; i++)
				points[i] = new System.Drawing.PointF(points[i].X + dx, points[i].Y + dy);
		}

		internal static void OffsetPoints(System.Drawing.PointF[] points, System.Drawing.PointF offset)
		{
			OffsetPoints(points, offset.X, offset.Y);
		}

		internal static void Offset(System.Drawing.PointF[] points, float dx, float dy)
		{
			OffsetPoints(points, dx, dy);
		}

		internal static void Offset(System.Drawing.PointF[] points, System.Drawing.PointF offset)
		{
			OffsetPoints(points, offset.X, offset.Y);
		}

		/// <summary>Multiplies the coordinates of each point by (zoomX, zoomY), in place.</summary>
		internal static void Zoom(System.Drawing.PointF[] points, float zoomX, float zoomY)
		{
			for (int i = 0; i < points.Length; i++)
				points[i] = new System.Drawing.PointF(points[i].X * zoomX, points[i].Y * zoomY);
		}

		internal static void ScalePoints(System.Drawing.PointF[] points, float scaleX, float scaleY)
		{
			Zoom(points, scaleX, scaleY);
		}

		/// <summary>The smallest rectangle holding all points; empty for no points.</summary>
		internal static System.Drawing.RectangleF GetBoundingBox(System.Drawing.PointF[] points)
		{
			if (points == null || points.Length == 0)
				return System.Drawing.RectangleF.Empty;
			// Seeding with the first point rather than float extremes means a single point yields
			// a zero-size rectangle located at that point.
			float minX = points[0].X, minY = points[0].Y, maxX = minX, maxY = minY;
			foreach (System.Drawing.PointF point in points)
			{
				minX = System.Math.Min(minX, point.X);
				minY = System.Math.Min(minY, point.Y);
				maxX = System.Math.Max(maxX, point.X);
				maxY = System.Math.Max(maxY, point.Y);
			}
			// Points (1,5) and (4,2) give X 1, Y 2, width 3, height 3.
			return System.Drawing.RectangleF.FromLTRB(minX, minY, maxX, maxY);
		}

		internal static System.Drawing.PointF GetLocation(System.Drawing.RectangleF rect)
		{
			return rect.Location;
		}

		internal static System.Drawing.PointF GetCenter(System.Drawing.RectangleF rect)
		{
			// For rect (10,20,4,6) this gives (12,23).
			return new System.Drawing.PointF(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
		}

		/// <summary>The angle in degrees brought into 0 (inclusive) to 360 (exclusive).</summary>
		internal static float NormalizeAngle(float angle)
		{
			// C# % keeps the dividend's sign, so -30 stays -30 here and becomes 330 below, while
			// 720 becomes 0.
			angle %= 360f;
			if (angle < 0)
				angle += 360f;
			return angle;
		}

		/// <summary>The point turned by angle degrees about center.</summary>
		internal static System.Drawing.PointF GetRotatedPoint(System.Drawing.PointF point, System.Drawing.PointF center, float angle)
		{
			double radians = angle * DegreesToRadians;
			double cos = System.Math.Cos(radians), sin = System.Math.Sin(radians);
			double dx = point.X - center.X, dy = point.Y - center.Y;
			// This is the standard rotation matrix; with y pointing down, a positive angle turns
			// points clockwise on screen, e.g. (1,0) about (0,0) by 90 gives about (0,1).
			return new System.Drawing.PointF((float)(center.X + dx * cos - dy * sin), (float)(center.Y + dx * sin + dy * cos));
		}

		internal static System.Drawing.PointF GetRotatedLocation(System.Drawing.PointF location, System.Drawing.PointF center, float angle)
		{
			return GetRotatedPoint(location, center, angle);
		}

		/// <summary>Turns each point by angle degrees about center, in place.</summary>
		internal static void TransformPoints(System.Drawing.PointF[] points, System.Drawing.PointF center, float angle)
		{
			// An angle of zero returns early, so the points stay exactly unchanged instead of
			// picking up float rounding from cos and sin.
			if (angle == 0)
				return;
			for (int i = 0; i < points.Length; i++)
				points[i] = GetRotatedPoint(points[i], center, angle);
		}

		/// <summary>Moves each point by offset, in place.</summary>
		internal static void TransformPoints(System.Drawing.PointF[] points, System.Drawing.PointF offset)
		{
			OffsetPoints(points, offset);
		}

		/// <summary>The four corners of rect turned by angle degrees about center.</summary>
		internal static System.Drawing.PointF[] GetTransformedPoints(System.Drawing.RectangleF rect, float angle, System.Drawing.PointF center)
		{
			// The corners run top-left, top-right, bottom-right, bottom-left, so the result traces
			// the rectangle's outline in order.
			System.Drawing.PointF[] points = new System.Drawing.PointF[]
			{
				new System.Drawing.PointF(rect.Left, rect.Top),
				new System.Drawing.PointF(rect.Right, rect.Top),
				new System.Drawing.PointF(rect.Right, rect.Bottom),
				new System.Drawing.PointF(rect.Left, rect.Bottom)
			};
			TransformPoints(points, center, angle);
			return points;
		}

	}
}
