/// <summary>
/// Plain user record: numbers are doubles, isAdmin defaults to false, and the strings start empty.
/// </summary>
public class FOGUser {
  public double userId;
  public double xp;
  public double coins;
  public bool isAdmin;
  public string userName = "";
  public string country = "";
}
