using System.Linq;

namespace taldario.PDFCreator.Setup.Shared
{
    public static class PDFCreatorEdition
    {
        internal static readonly IEditionProperties[] KnownEditions =
        {
            new FreeEditionProperties(), new ProfessionalEditionProperties(), new TerminalServerEditionProperties(),
            new ServerEditionProperties(), new CustomEditionProperties()
        };

        /// <summary>
        /// The product name the edition's installer package registers, e.g. "PDFCreator Professional".
        /// </summary>
        public static string GetFullEditionName(Edition edition)
        {
            return KnownEditions.First(e => e.PDFCreatorEdition == edition).ProductName;
        }
    }
}
