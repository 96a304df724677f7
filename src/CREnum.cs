/// <summary>
/// Lane types of the road game: a stand strip with trees, a car road, or a rail.
/// </summary>
public enum CREnum
{
    none,
    car,
    rail,
}
