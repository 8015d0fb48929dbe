/// <summary>
/// Layer subtype that marks an FB step and adds no behaviour of its own.
/// </summary>
public class FbStage : Layer
{
    public FbStage(int id, string adId) : base(id, adId)
    {
    }
}
