/*
 * Holds one user record in 28 public fields, which the player tests' account record fills in
 * declaration order.
 */
namespace Lorrotix.Platform
{
	/// <summary>
	/// The signed-in user as GPSDK.getUser parses it from the native record.
	/// </summary>
	public class GPUser {
		/// <summary>
		/// With the tests' record, the first value "false" makes isDormant false and the
		/// eighteenth, "true", makes isPush true.
		/// </summary>
		public bool isDormant;
		public string statLevel;
		public string country;
		public string serviceCode;
		public string pid;
		public string accountCode;
		public string platformCode;
		public string memberNo;
		public string nameSpace;
		public string gameID;
		public string password;
		public string accessToken;
		public string nickname;
		public string birthday;
		public string usernick;
		public string email;
		public string phone;
		public bool isPush;
		public bool emailopt;
		public bool smsOpt;
		public bool privateOpt;
		public bool pushNightOpt;
		public string state;
		public bool emailConf;
		public bool banned;
		public string profileImageUrl;
		public string profileImagePath;
		public string channelUserID;
	}
}
