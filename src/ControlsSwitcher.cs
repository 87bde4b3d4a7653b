public class ControlsSwitcher {
	public static bool switched = false;
}
