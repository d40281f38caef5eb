using System;

namespace Graph
{
	/// <summary>
	/// Class to compare two values of any of the primitive types
	/// </summary>
	public class Comparer
	{
		/// <summary>
		/// Enum for comparison
		/// </summary>
		public enum ComparisonType { Equal, NotEqual, Greater, Less, GreaterEqual, LessEqual }

		/// <summary>
		/// Applies only to Equal and NotEqual on floats, while the ordering comparisons stay exact.
		/// </summary>
		private const float COMPARE_TOLERANCE = 0.01f;

		/// <summary>
		/// Method to compare two ints
		/// </summary>
		public static bool Compare(int numberA, ComparisonType comparisonType, int numberB)
		{
			switch (comparisonType)
			{
				case ComparisonType.Equal:
					return numberA == numberB;
				case ComparisonType.NotEqual:
					return numberA != numberB;
				case ComparisonType.Greater:
					return numberA > numberB;
				case ComparisonType.Less:
					return numberA < numberB;
				case ComparisonType.GreaterEqual:
					return numberA >= numberB;
				case ComparisonType.LessEqual:
					return numberA <= numberB;
			}
			// Reached only for values outside the enum.
			return false; // default return value
		}

		public static bool Compare(float numberA, ComparisonType comparisonType, float numberB)
		{
			switch (comparisonType)
			{
				case ComparisonType.Equal:
					return Math.Abs(numberA - numberB) < COMPARE_TOLERANCE;
				case ComparisonType.NotEqual:
					// A difference of exactly the tolerance is neither Equal nor NotEqual.
					return Math.Abs(numberA-numberB)>COMPARE_TOLERANCE;
				case ComparisonType.Greater:
					return numberA > numberB;
				case ComparisonType.Less:
					return numberA < numberB;
				case ComparisonType.GreaterEqual:
					return numberA >= numberB;
				case ComparisonType.LessEqual:
					return numberA <= numberB;
			}
			return false; // default return value
		}
	}
}
