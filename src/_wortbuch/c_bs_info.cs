/// <summary>
/// Pairs a letter string with its integer value; wortbuch.Init_Buch fills it.
/// </summary>
public class c_bs_info {
	public string bs;
	public int wert;
}
