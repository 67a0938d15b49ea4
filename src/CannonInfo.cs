/// <summary>
/// Name and badge price of one cannon, in the same order as CannonSelector's cannons.
/// </summary>
[System.Serializable]
public class CannonInfo
{
	public string cannonName;
	public int cannonPrice;
}
