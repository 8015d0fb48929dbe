/// <summary>
/// Layer subtype that marks an Admob step and adds no behaviour of its own.
/// </summary>
public class AdmobStage : Layer
{
    public AdmobStage(int id, string adId) : base(id, adId)
    {
    }
}
