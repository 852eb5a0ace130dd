/*
 * Loads the skin assembly by name and uses reflection to check three things about the static
 * non-public string properties of SkinSettings: each is non-empty, those whose names start with
 * Int parse as integers, and there are exactly 40 of them.
 */
using System.Reflection;
using Xunit;

namespace FollowerTests
{
	public class SkinSettingsTests
	{
		[Fact]
		public void EveryDeclaredSetting_HasAValue_AndIntSettingsParse()
		{
			// SkinSettings is internal and its assembly uses WPF, so it is read by reflection alone.
			System.Type skinSettings = Assembly.Load("FollowerSkin").GetType("FollowerSkin.SkinSettings", true);
			PropertyInfo[] properties = skinSettings.GetProperties(BindingFlags.Static | BindingFlags.NonPublic);
			int settings = 0;
			foreach (PropertyInfo property in properties)
			{
				if (property.PropertyType != typeof(string))
				{
					continue;
				}
				string value = (string)property.GetValue(null);
				Assert.False(string.IsNullOrEmpty(value), property.Name);
				if (property.Name.StartsWith("Int"))
				{
					Assert.True(int.TryParse(value, out int _), property.Name + " = " + value);
				}
				settings++;
			}
			Assert.Equal(40, settings);
		}
	}
}
