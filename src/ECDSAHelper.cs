/*
 * Maps an elliptic-curve domain parameter OID to a signature algorithm name and to a signature
 * length in bytes. Both methods throw ArgumentException for any string other than the six listed,
 * so callers must pass one of those.
 */
using System;

namespace Valnenix.Files
{
	internal sealed class ECDSAHelper
	{
		public static string GetSignatureHashAlgorithm(string domainParameters)
		{
			switch (domainParameters)
			{
				case "1.3.36.3.3.2.8.1.1.7": return "SHA-256withECDSA";
				case "1.3.36.3.3.2.8.1.1.11": return "SHA-384withECDSA";
				case "1.3.36.3.3.2.8.1.1.13": return "SHA-512withECDSA";
				case "1.2.840.10045.3.1.7": return "SHA-256withECDSA";
				case "1.3.132.0.34": return "SHA-384withECDSA";
				case "1.3.132.0.35": return "SHA-512withECDSA";
				default: throw new ArgumentException(string.Format("Invalid value of {0}.", domainParameters));
			}
		}

		/// <summary>
		/// The length is twice the curve's field size in bytes: 64 for 256-bit curves, 96 for
		/// 384-bit, 128 for 512-bit, and 132 (2 × 66) for the 521-bit curve.
		/// </summary>
		public static int GetSignatureLength(string domainParameters)
		{
			switch (domainParameters)
			{
				case "1.3.36.3.3.2.8.1.1.7": return 64;
				case "1.3.36.3.3.2.8.1.1.11": return 96;
				case "1.3.36.3.3.2.8.1.1.13": return 128;
				case "1.2.840.10045.3.1.7": return 64;
				case "1.3.132.0.34": return 96;
				case "1.3.132.0.35": return 132;
				default: throw new ArgumentException(string.Format("Invalid value of {0}.", domainParameters));
			}
		}
	}
}
