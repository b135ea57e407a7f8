/// <summary>
/// Screen states; a state's name is also its Localizator text key.
/// </summary>
public enum InterfaceMode {
	Game,
	Win,
	Loose
}
