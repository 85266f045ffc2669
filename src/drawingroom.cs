/// <summary>
/// The drawing room's controller: its rewarded videos pay and unlock as the bedroom's do.
/// </summary>
public class drawingroom : bedroom {
}
