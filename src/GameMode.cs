public enum GameMode {
	CareerMode
}
