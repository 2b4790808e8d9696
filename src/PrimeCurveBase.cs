using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using System.Windows.Media;
using App.Charting;
using Microsoft.Extensions.Logging;

internal abstract partial class PrimeCurveBase : IFieldFactory
{
	private static readonly ConcurrentDictionary<Org.BouncyCastle.Math.BigInteger, bool> validatedModuli = new ConcurrentDictionary<Org.BouncyCastle.Math.BigInteger, bool>();

	internal PrimeCurveBase(Org.BouncyCastle.Math.BigInteger modulus, bool isTrusted)
		: base(CurveConstants.GetPrimeField(modulus))
	{
		if (isTrusted)
		{
			// Trusted moduli skip CheckPrime. The update delegate returns the existing flag, so a
			// modulus already stored as false stays false.
			validatedModuli.AddOrUpdate(modulus, addValue: true, (Org.BouncyCastle.Math.BigInteger key, bool existing) => existing);
		}
		else if (!validatedModuli.ContainsKey(modulus))
		{
			CheckPrime(modulus);
			// TryAdd tolerates a concurrent thread having added the same modulus first; both
			// threads may then have run CheckPrime.
			validatedModuli.TryAdd(modulus, value: false);
		}
	}
}
