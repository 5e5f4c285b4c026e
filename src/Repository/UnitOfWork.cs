/*
 * Hands out one lazily built GenericRepository per entity, all sharing the DatabaseContext
 * injected for the request. Because they share one context, everything staged through any of them
 * goes out in the single SaveChangesAsync call made by Save. Program registers it per scope, so
 * each request starts with fresh repositories.
 */
using System.Threading.Tasks;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;

namespace Shopfy_for_U_Lorvedex_Web_API.Repository
{
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Shared by every repository created here. It is not disposed here.
        /// </summary>
        private readonly DatabaseContext _context;
        private IGenericRepository<Contain> _contains;
        private IGenericRepository<Credit> _credits;
        private IGenericRepository<ItemUnit> _itemUnits;
        private IGenericRepository<Notify> _notifies;
        private IGenericRepository<PurchasePrice> _purchasePrices;
        private IGenericRepository<SalePrice> _salePrices;
        private IGenericRepository<SaleInvoice> _saleInvoices;
        private IGenericRepository<SIVEditHis> _sivEditHiss;
        private IGenericRepository<UnitChange> _unitChanges;

        public UnitOfWork(DatabaseContext context)
        {
            _context = context;
        }

        /// <summary>
        /// ??= builds the repository on first access and returns that same instance afterwards.
        /// </summary>
        public IGenericRepository<Contain> Contains => _contains ??= new GenericRepository<Contain>(_context);
        public IGenericRepository<Credit> Credits => _credits ??= new GenericRepository<Credit>(_context);
        public IGenericRepository<ItemUnit> ItemUnits => _itemUnits ??= new GenericRepository<ItemUnit>(_context);
        public IGenericRepository<Notify> Notifies => _notifies ??= new GenericRepository<Notify>(_context);
        public IGenericRepository<PurchasePrice> PurchasePrices => _purchasePrices ??= new GenericRepository<PurchasePrice>(_context);
        public IGenericRepository<SalePrice> SalePrices => _salePrices ??= new GenericRepository<SalePrice>(_context);
        public IGenericRepository<SaleInvoice> SaleInvoices => _saleInvoices ??= new GenericRepository<SaleInvoice>(_context);
        public IGenericRepository<SIVEditHis> SIVEditHiss => _sivEditHiss ??= new GenericRepository<SIVEditHis>(_context);
        public IGenericRepository<UnitChange> UnitChanges => _unitChanges ??= new GenericRepository<UnitChange>(_context);

        /// <summary>
        /// All pending adds, updates and removals from every repository go in one SaveChangesAsync
        /// call, which EF Core wraps in a transaction. With nothing pending, nothing is written. A
        /// failure throws to the caller.
        /// </summary>
        public async Task Save()
        {
            await _context.SaveChangesAsync();
        }
    }
}
