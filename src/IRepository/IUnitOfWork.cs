/*
 * Groups one repository per entity behind a single Save, so changes staged through several
 * repositories are written together.
 */
using System.Threading.Tasks;
using Shopfy_for_U_Lorvedex_Web_API.Data;

namespace Shopfy_for_U_Lorvedex_Web_API.IRepository
{
    public interface IUnitOfWork
    {
        IGenericRepository<Contain> Contains { get; }
        IGenericRepository<Credit> Credits { get; }
        IGenericRepository<ItemUnit> ItemUnits { get; }
        IGenericRepository<Notify> Notifies { get; }
        IGenericRepository<PurchasePrice> PurchasePrices { get; }
        IGenericRepository<SalePrice> SalePrices { get; }
        IGenericRepository<SaleInvoice> SaleInvoices { get; }
        IGenericRepository<SIVEditHis> SIVEditHiss { get; }
        IGenericRepository<UnitChange> UnitChanges { get; }
        /// <summary>
        /// Writes every add, update and delete staged through these repositories since the last
        /// save. Until then the database is unchanged.
        /// </summary>
        Task Save();
    }
}
