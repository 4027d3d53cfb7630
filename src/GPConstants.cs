/*
 * Declares the integer-coded enumerations for the platform layer, nested inside a MonoBehaviour so
 * they are referenced as GPConstants.EName. Every member has an explicit value, so casts between
 * these enums and plain numbers depend on those values, not on declaration order.
 */
using UnityEngine;

namespace Lorrotix.Platform
{
	// for Unity.
	public class GPConstants : MonoBehaviour {		
		public enum EBannerActionType {
			EBannerActionTypeShow		= 0,
			EBannerActionTypeLinkTouch	= 1,
			EBannerActionTypeLinkPayment= 2,
		}

		public enum EBannerType {
			EBannerTypeNone				= 0,
			EBannerTypeSlideVerticalTop	= 1,
			EBannerTypeSlideVerticalBottom= 2,
			EBannerTypeSlideHorizontalTop= 3,
			EBannerTypeSlideHorizontalBottom= 4,
			EBannerTypeBigVerticalCenter= 5,
			EBannerTypeBigVerticalCenterFull = 6,
			EBannerTypeBigHorizontalCenter = 7,
			EBannerTypeBigHorizontalCenterFull = 8,
			EBannerTypeWebVerticalCenter = 9,
			EBannerTypeWebHorizontalCenter = 10,
			EBannerTypeWebVerticalCenterFull = 11,
			EBannerTypeWebHorizontalCenterFull = 12,
		}

		/// <summary>
		/// Values do not follow declaration order: Facebook is 0 and GooglePlus 1, while None is -1
		/// and Auto 10000, so (EPlatformType)1000 yields EPlatformTypeGuest.
		/// </summary>
		public enum EPlatformType {
			EPlatformTypeNone			= -1,
			EPlatformTypeAuto			= 10000,
			EPlatformTypeGuest			= 1000, 
			EPlatformTypeGooglePlay		= 1001, 
			EPlatformTypeGameCenter		= 1002, 
			EPlatformTypeFacebook		= 0,
			EPlatformTypeGooglePlus		= 1,
		};

		public enum EResponseCode {
			EResponseCodeOK				= 0,
			EResponseCodeFail			= -1,
		};

		public enum EResponseType {
			EResponseTypeOK				= 0,
			EResponseTypeError			= 1,
		};

		public enum EScreenOrientation {
			EScreenOrientationAll		= 0,
			EScreenOrientationPortrait	= 1,
			/// <summary>
			/// Value 2 has no member, so casting 2 to this enum gives an unnamed value.
			/// </summary>
			EScreenOrientationLandScape	= 3,
		};

		public enum EServiceMode {
			EServiceModeAlpha			= -1,
			EServiceModeBeta			= 0,
			EServiceModeReal			= 1,
		};

		public enum EBillingState {
			EBILLING_CANCELED 			= -2,
			EBILLING_FAILED 			= -1,
			EBILLING_SUCCESSED 			= 0,
			EBILLING_SUCCESSED_RESTORE 	= 1,
		}
	}
}
