namespace Core
{
	/// <summary>
	/// Values are the double nearest each exact constant; DegreesToRadians is Pi / 180, so 90
	/// degrees gives HalfPi.
	/// </summary>
	internal static class MathConstants
	{
		internal const double DegreesToRadians = 0.017453292519943295;

		internal const double QuarterPi = 0.7853981633974483;

		internal const double HalfPi = 1.5707963267948966;

		internal const double Pi = 3.141592653589793;

		internal const double Sqrt2 = 1.4142135623730951;

		/// <summary>
		/// Single-precision copy of Sqrt2 for float geometry, avoiding a cast.
		/// </summary>
		internal const float Sqrt2Single = 1.4142135f;
	}
}
