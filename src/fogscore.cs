/// <summary>
/// Plain score record: every number is a double, and userName starts empty, not null.
/// </summary>
public class FOGScore {
  public double userId;
  public double score;
  public double time;
  public double rank;
  public string userName = "";
}
