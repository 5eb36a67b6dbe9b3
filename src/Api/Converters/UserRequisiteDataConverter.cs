/*
 * Builds the API user requisite from a sale's fiscal tag 1084, reading its name (1085) and value
 * (1086) child tags. It returns null unless the parent tag and both child values are present, so
 * partial data is never sent.
 */
using System.Linq;
using Brarovo.Front.Api.CloudKassir.Api.Dtos;
using Brarovo.Front.Api.CloudKassir.Helpers;
using Brarovo.Front.Api.Data.Device.Tasks;

namespace Brarovo.Front.Api.CloudKassir.Api.Converters
{
	public static class UserRequisiteDataConverter
	{
		public static UserRequisiteData ToApiUserRequisiteData(this ChequeSale sale)
		{
			FiscalTag userRequisite = sale.FiscalTags.FirstOrDefault(item => item.Code == (int)FiscalTags.AdditionalUserRequisite);
			if (userRequisite == null)
			{
				return null;
			}

			// Only null stops the build here, so an empty value is passed through.
			var userRequisiteCode = userRequisite.ChildTags.GetCustomTagOrDefault((int)FiscalTags.UserRequisiteCode);
			if (userRequisiteCode == null)
			{
				return null;
			}

			var userRequisiteValue = userRequisite.ChildTags.GetCustomTagOrDefault((int)FiscalTags.UserRequisiteValue);
			if (userRequisiteValue == null)
			{
				return null;
			}

			return new UserRequisiteData(userRequisiteCode, userRequisiteValue);
		}
	}
}
