/// <summary>
/// Layer subtype for a U3D step that adds nothing beyond Layer.
/// </summary>
public class U3DStage : Layer
{
    public U3DStage(int id, string adId) : base(id, adId)
    {
    }
}
