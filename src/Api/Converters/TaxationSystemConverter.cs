/*
 * Maps the cheque's taxation system to the API's integer code, in its own order: Osn 0, Usn6 1,
 * Usn15 2, Envd 3, OsnIp 4, Patent 5.
 */
using System;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
	internal static class TaxationSystemConverter
	{
		public static int? ToApiTaxationSystem(this TaxationSystem? taxationSystem)
		{
			// A missing taxation system yields null rather than a code.
			if (taxationSystem == null)
			{
				return null;
			}

			switch (taxationSystem.Value)
			{
				case TaxationSystem.Osn:
					return 0;
				case TaxationSystem.OsnIp:
					return 4;
				case TaxationSystem.Usn6:
					return 1;
				case TaxationSystem.Usn15:
					return 2;
				case TaxationSystem.Envd:
					return 3;
				case TaxationSystem.Patent:
					return 5;
				// Any enum value not listed above throws ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException(nameof(taxationSystem));
			}
		}
	}
}
