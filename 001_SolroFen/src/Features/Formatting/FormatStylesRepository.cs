/*
 * Binds the generic list-items repository to PersistFormatStyle, adding no behaviour of its own.
 */
namespace SolroFen.Features.Formatting
{
    public class FormatStylesRepository : Services.ListItems.ListItemsRepository<PersistFormatStyle>
    {
        public FormatStylesRepository() : base()
        {
        }
    }
}
