/// <summary>
/// Dialogue targets. None is first, so it is the default value.
/// </summary>
public enum DailougeON { None, LevelSelection, CharactorSelection, GunSelection }
