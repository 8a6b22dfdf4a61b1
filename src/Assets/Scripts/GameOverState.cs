/// <summary>
/// An enum whose one value, L_Time_Over, is numbered zero.
/// </summary>
public enum GameOverState {
	L_Time_Over
}
