using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Lorrotix.Platform.Tests
{
	public class PlayerTests
	{
		/// <summary>
		/// 28 values in GPUser's field order: pid7 is the fifth, the eighteenth "true" is isPush,
		/// and ch5 is the last.
		/// </summary>
		const string Account = "false|1|KR|S1|pid7|A1|P1|m9|ns|g1|pw|tok|nick|2000-01-01|unick|a@b.c|010|true|false|true|false|true|active|true|false|url|path|ch5";

		static void LogoScene(bool present)
		{
			GameObject logo = GameObject.Find("LogoScene");
			if (present && logo == null)
				new GameObject("LogoScene").AddComponent<LogoScene>().nextScene = "Main";
			if (!present && logo != null)
				logo.name = "Removed";
			SceneManager.LoadScene("Logo");
		}

		[Fact]
		public void LoginWithAnAccountGivesItsUser()
		{
			Project.Open();
			Environment.SetEnvironmentVariable("GPSDK_ACCOUNT", Account);
			bool finished = false;
			GPListener.onFinishedLogin = () => finished = true;

			Assert.Equal(0, GPSDK.Login((int)GPConstants.EPlatformType.EPlatformTypeGuest));
			Assert.True(finished);
			GPUser user = GPSDK.getUser();
			Assert.False(user.isDormant);
			Assert.Equal("pid7", user.pid);
			Assert.True(user.isPush);
			Assert.False(user.emailopt);
			Assert.Equal("active", user.state);
			Assert.Equal("ch5", user.channelUserID);
		}

		[Fact]
		public void LoginWithoutAnAccountFails()
		{
			Project.Open();
			// Null removes the variable, so sign-in fails: Login returns -1 and onFailedLogin
			// receives "-1".
			Environment.SetEnvironmentVariable("GPSDK_ACCOUNT", null);
			string code = null;
			GPListener.onFailedLogin = c => code = c;

			Assert.Equal(-1, GPSDK.Login((int)GPConstants.EPlatformType.EPlatformTypeGuest));
			Assert.Equal("-1", code);
			Assert.Null(GPSDK.getUser());
		}

		[Theory]
		[InlineData(true, "Main")]
		[InlineData(false, "Logo")]
		public void ShowLogoPopupGoesToTheNextSceneOnlyWithLogoScene(bool present, string scene)
		{
			Project.Open();
			LogoScene(present);
			bool finished = false;
			GPListener.onFinishedShowLogo = () => finished = true;

			GPSDK.ShowLogoPopup(false);
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
			Assert.Equal(present, finished);
		}

		[Fact]
		public void InitSDKAndSetServiceModeReachTheDevice()
		{
			Project.Open("\"serviceMode\": " + (int)GPConstants.EServiceMode.EServiceModeReal);
			GPSDK.InitSDK();
			Assert.Equal("real", GPSDK.getServiceMode());
			GPSDK.setServiceMode((int)GPConstants.EServiceMode.EServiceModeBeta);
			Assert.Equal("beta", GPSDK.getServiceMode());
		}

		[Fact]
		public void PurchaseItemIsUnpaid()
		{
			Project.Open();
			string state = null;
			GPListener.onFinishedBilling = s => state = s;

			GPSDK.PurchaseItem("item1");
			Assert.Equal(((int)GPConstants.EBillingState.EBILLING_FAILED).ToString(), state);
		}

		[Fact]
		public void NonNumericFailedLoginCodeThrowsBeforeTheHandler()
		{
			Project.Open();
			bool called = false;
			GPListener.onFailedLogin = c => called = true;

			Assert.Throws<FormatException>(() => GameObject.Find("GPListener").SendMessage("didFailedLogin", "x1"));
			Assert.False(called);
		}

		[Fact]
		public void InitListenerDropsEveryHandler()
		{
			Project.Open();
			GPListener.onFinishedLogin = () => { };
			GPListener.onFailedLogin = c => { };
			GPListener.onFinishedBanner = n => { };

			GPListener.initListener();
			// Every public static field of GPListener is checked, so a new handler field must also
			// be cleared by initListener.
			foreach (FieldInfo field in typeof(GPListener).GetFields(BindingFlags.Public | BindingFlags.Static))
				Assert.Null(field.GetValue(null));
		}
	}
}
