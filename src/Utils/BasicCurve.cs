/*
 * Maps an input through an AnimationCurve on a scaled x-axis, returning 1 plus the curve value
 * times yFactor, and reuses the last result for a repeated input.
 */
using System;
using UnityEngine;

namespace Utils
{
	[Serializable]
	public class BasicCurve
	{
		[Tooltip("The scale of x-axis.(What input value results in x-value=1)")]
		public float xScale;
		[Tooltip("factor on the y-value")]
		public float yFactor;

		public AnimationCurve curve;

		private float lastInput;
		private float lastResult;

		private bool initialized;

		/// <summary>
		/// Must run once before Calculate. It replaces xScale with its reciprocal, so a second call
		/// would undo that.
		/// </summary>
		public void Init()
		{
			initialized = true;
			xScale = 1f / xScale;
			if (curve == null)
			{
				curve = new AnimationCurve();
			}
		}

		public float Calculate(float input)
		{
			// Zero returns 0 without touching the curve, so the default lastInput of 0 can never
			// hit the cache.
			if (input == 0)
				return 0;

			if (input == lastInput)
				return lastResult;

			// Because Init stored the reciprocal, this divides by the configured scale: xScale
			// 10 becomes 0.1, so input 5 gives xNew 0.5.
			float xNew = input * xScale;

			float result = 1 + (curve.Evaluate(xNew) * yFactor);

			lastInput = input;
			lastResult = result;

			return result;
		}
	}

}
