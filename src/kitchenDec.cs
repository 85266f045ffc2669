/// <summary>
/// The kitchen's controller: its rewarded videos pay and unlock as the bedroom's do.
/// </summary>
public class kitchenDec : bedroom {
}
