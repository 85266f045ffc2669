/// <summary>
/// The kids' room's controller: its rewarded videos pay and unlock as the bedroom's do.
/// </summary>
public class kidsRoom : bedroom {
}
