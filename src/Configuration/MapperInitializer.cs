/*
 * Builds the AutoMapper profile that converts between the data entities and the request and
 * response DTOs, matching properties by name. Program loads it through
 * AddAutoMapper(typeof(MapperInitializer)). Most pairs map both ways, so one line serves reading
 * an entity out and filling one from a body. The Item, Unit and plain ItemUnit read maps go one
 * way only.
 */
using AutoMapper;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.Models;

namespace Shopfy_for_U_Lorvedex_Web_API.Configuration
{
    /// <summary>
    /// Maps each entity to its DTOs and back; the reverse maps fill an entity from a create or
    /// update DTO, leaving its Id as it is.
    /// </summary>
    public class MapperInitializer : Profile
    {
        /// <summary>
        /// AutoMapper builds its configuration from these calls when the profile is loaded, and
        /// mapping a type pair with no CreateMap here fails at run time.
        /// </summary>
        public MapperInitializer()
        {
            CreateMap<Contain, ContainDTO>().ReverseMap();
            CreateMap<Contain, CreateContainDTO>().ReverseMap();
            CreateMap<Contain, UpdateContainDTO>().ReverseMap();

            CreateMap<Credit, CreditDTO>().ReverseMap();
            CreateMap<Credit, CreateCreditDTO>().ReverseMap();
            CreateMap<Credit, UpdateCreditDTO>().ReverseMap();

            // Item and Unit need these maps for mapping an ItemUnit to ItemUnitDTO, whose Items
            // and Units properties are of type ItemDTO and UnitDTO.
            CreateMap<Item, ItemDTO>();
            CreateMap<Unit, UnitDTO>();
            // One way only: an ItemUnitDTO is never mapped back into an entity.
            CreateMap<ItemUnit, ItemUnitDTO>();
            CreateMap<ItemUnit, CreateItemUnitDTO>().ReverseMap();
            CreateMap<ItemUnit, UpdateItemUnitDTO>().ReverseMap();

            // Notify has no create DTO, so new notifications can't be built from a body through
            // this profile.
            CreateMap<Notify, NotifyDTO>().ReverseMap();
            CreateMap<Notify, UpdateNotifyDTO>().ReverseMap();

            CreateMap<PurchasePrice, PurchasePriceDTO>().ReverseMap();
            CreateMap<PurchasePrice, CreatePurchasePriceDTO>().ReverseMap();
            CreateMap<PurchasePrice, UpdatePurchasePriceDTO>().ReverseMap();

            CreateMap<SalePrice, SalePriceDTO>().ReverseMap();
            CreateMap<SalePrice, CreateSalePriceDTO>().ReverseMap();
            CreateMap<SalePrice, UpdateSalePriceDTO>().ReverseMap();

            // SaleInvoice has no update DTO mapping.
            CreateMap<SaleInvoice, SaleInvoiceDTO>().ReverseMap();
            CreateMap<SaleInvoice, CreateSaleInvoiceDTO>().ReverseMap();

            // Edit history rows are only read or created, with no update mapping.
            CreateMap<SIVEditHis, SIVEditHisDTO>().ReverseMap();
            CreateMap<SIVEditHis, CreateSIVEditHisDTO>().ReverseMap();

            CreateMap<UnitChange, UnitChangeDTO>().ReverseMap();
            CreateMap<UnitChange, UpdateUnitChangeDTO>().ReverseMap();
        }
    }
}
