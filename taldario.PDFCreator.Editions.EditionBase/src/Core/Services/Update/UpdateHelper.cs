namespace taldario.PDFCreator.Core.Services.Update
{
    public class UpdateHelper : IUpdateHelper
    {
    }
}
