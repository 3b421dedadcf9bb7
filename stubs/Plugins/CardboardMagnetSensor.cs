// Stand-in for CardboardMagnetSensor (the community script that reads the Cardboard v1 magnet trigger). The magnet is a
// device: the player's `magnet` command calls Click(), and CheckIfWasClicked() is true from then until ResetClick().
public static class CardboardMagnetSensor
{
	static bool listening = true, clicked;

	/// <summary>Hook for the player: the magnet is pulled (ignored while the sensor is off).</summary>
	public static void Click() { if (listening) clicked = true; }

	public static void SetEnabled(bool enabled) { listening = enabled; }
	public static bool CheckIfWasClicked() { return clicked; }
	public static void ResetClick() { clicked = false; }
}
