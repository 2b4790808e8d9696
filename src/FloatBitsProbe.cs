	/*
	 * Overlays a float and a uint at the same offset so that static setup can check whether
	 * storing a fixed float gives the expected bit pattern.
	 */
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Explicit)]
	internal struct FloatBitsProbe
	{
		
		[FieldOffset(0)]
		private uint bits;

		[FieldOffset(0)]
		private float value;

		public static bool FloatBitsMatch;

		static FloatBitsProbe()
		{
			FloatBitsProbe probe = default(FloatBitsProbe);
			probe.value = 8.167903E+07f;
			FloatBitsMatch = (probe.bits == 1285278295u);
		}
	}
