/// <summary>
/// The house front's controller: its rewarded videos pay and unlock as the bedroom's do.
/// </summary>
public class Frontdesign : bedroom {
}
