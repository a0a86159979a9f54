/*
 * Checks that updateUi sends one native call carrying the activity.
 */
using Xunit;

public class ZaprUiUtilsTests {

	[Fact]
	public void updateUiSendsTheActivity() {
		ZaprUiUtils utils = Scene.start<ZaprUiUtils>(Scene.create("ZaprUi"));

		utils.updateUi();

		Assert.Equal(new[] { "updateUi(activity)" }, Scene.sent());
	}
}
