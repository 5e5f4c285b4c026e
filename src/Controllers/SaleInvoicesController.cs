/*
 * Exposes HTTP endpoints under api/SaleInvoices that read, filter, create and delete sale invoice
 * records. Every action works through the SaleInvoices repository of the injected unit of work.
 * AutoMapper turns entities into SaleInvoiceDTO results for reads, and turns a
 * CreateSaleInvoiceDTO into an entity for creation. Reads answer 200 with a list that may be
 * empty, except the by-id lookup, which answers 404 when nothing matches. Each write calls Save on
 * the unit of work after the repository operation. Every action catches any exception, logs it
 * with the action's name and answers 500 with the same fixed message.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Shopfy_for_U_Lorvedex_Web_API.Controllers
{
    /// <summary>
    /// The [controller] token resolves to the class name without its Controller suffix, so every
    /// route here starts with api/SaleInvoices.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class SaleInvoicesController : ControllerBase
    {
        /// <summary>
        /// Gives access to the repositories and to Save; this controller uses only the SaleInvoices
        /// repository and Save.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<SaleInvoicesController> _logger;
        /// <summary>
        /// Holds the entity/DTO mappings used both to shape read results and to build the entity on
        /// create.
        /// </summary>
        private readonly IMapper _mapper;

        /// <summary>
        /// All three dependencies are injected by the ASP.NET Core container and only stored here;
        /// no other setup is done.
        /// </summary>
        public SaleInvoicesController(IUnitOfWork unitOfWork, ILogger<SaleInvoicesController> logger, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _logger = logger;
            _mapper = mapper;
        }

        /// <summary>
        /// Gets an list of SaleInvoices
        /// </summary>
        /// <returns>An List of SaleInvoices</returns>

        [HttpGet(Name = "GetSaleInvoices")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSaleInvoices()
        {
            try
            {
                // No filter or ordering argument is passed, so every invoice is loaded in whatever
                // order the repository yields.
                var saleInvoices = await _unitOfWork.SaleInvoices.GetAll();
                // The entities are mapped as a whole collection into IList<SaleInvoiceDTO>, so an
                // empty result becomes an empty list rather than null.
                var result = _mapper.Map<IList<SaleInvoiceDTO>>(saleInvoices);
                return Ok(result);
            }
            catch (Exception ex)
            {
                // The exception is passed to the logger so its details reach the log, while the
                // client only gets the generic 500 text below.
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSaleInvoices)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Gets sale invoices by date
        /// </summary>
        /// <returns>An List of SaleInvoices</returns>

        [HttpPost("SIVByDate", Name = "GetSaleInvoicesByDate")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSaleInvoicesByDate([FromBody] SaleInvoiceFilterInput input)
        {
            // Picks one of sixteen filter combinations. A voucher_id that is null or empty, an
            // item_id of 0, a customer_id of 0 and a status that is null or empty each mean that
            // field is not filtered. The date range always applies inclusively at both ends, and
            // results are always ordered by VoucherId ascending. The first eight blocks handle an
            // absent voucher_id, the next seven a given one, and the final query handles the case
            // where all four filters are set.
            try
            {
                // Dates only: for example item_id 0, customer_id 0 and status "" with no
                // voucher_id land here.
                if (input.voucher_id == null || input.voucher_id.Equals(""))
                {
                    if (input.item_id == 0 && input.customer_id == 0)
                    {
                        if (input.status == null || input.status.Equals(""))
                        {
                            // Both bounds use >= and <=, so invoices dated exactly on from_date or
                            // to_date are included; when from_date is later than to_date nothing
                            // can match and the list is empty.
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date ,q=>q.OrderBy(i=>i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                if (input.voucher_id == null || input.voucher_id.Equals(""))
                {
                    if (input.item_id == 0 && input.customer_id == 0)
                    {
                        // Reached only when status is neither null nor empty, because the block
                        // above already returned in those cases. The condition depends on that
                        // order: with a null status, the right side of || would call Equals on
                        // null.
                        if (input.status != null || !input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.SalesStatus == input.status, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Absent voucher, no item and a customer filter without status: for example
                // customer_id 7 keeps only invoices whose CustomerId is 7 within the dates.
                if (input.voucher_id == null || input.voucher_id.Equals(""))
                {
                    if (input.item_id == 0 && input.customer_id != 0)
                    {
                        if (input.status == null || input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.CustomerId == input.customer_id, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Same customer filter as above, combined with an exact SalesStatus match; status
                // is non-empty here because the previous block returned for null or empty.
                if (input.voucher_id == null || input.voucher_id.Equals(""))
                {
                    if (input.item_id == 0 && input.customer_id != 0)
                    {
                        if (input.status != null || !input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.CustomerId == input.customer_id && q.SalesStatus == input.status, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Item filter only: for example item_id 5 with customer_id 0 and an empty status
                // keeps invoices whose ItemId is 5 within the dates.
                if (input.voucher_id == null || input.voucher_id.Equals(""))
                {
                    if (input.item_id != 0 && input.customer_id == 0)
                    {
                        if (input.status == null || input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.ItemId == input.item_id, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Item filter plus status; the null or empty status case already returned in the
                // block above.
                if (input.voucher_id == null || input.voucher_id.Equals(""))
                {
                    if (input.item_id != 0 && input.customer_id == 0)
                    {
                        if (input.status != null || !input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.ItemId == input.item_id && q.SalesStatus == input.status, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Item and customer filters together with no status, for example item_id 5 and
                // customer_id 7 both required.
                if (input.voucher_id == null || input.voucher_id.Equals(""))
                {
                    if (input.item_id != 0 && input.customer_id != 0)
                    {
                        if (input.status == null || input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.ItemId == input.item_id && q.CustomerId == input.customer_id, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // This is the eighth combination for an absent voucher_id, so any request whose
                // voucher_id is null or empty returns in one of these eight blocks and never gets
                // past this point.
                if (input.voucher_id == null || input.voucher_id.Equals(""))
                {
                    if (input.item_id != 0 && input.customer_id != 0)
                    {
                        if (input.status != null || !input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.ItemId == input.item_id && q.CustomerId == input.customer_id && q.SalesStatus == input.status, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Every request reaching this line has a non-null, non-empty voucher_id, so this
                // condition always holds here. Each block below adds an exact VoucherId match to
                // the date range.
                if (input.voucher_id != null || !input.voucher_id.Equals(""))
                {
                    if (input.item_id == 0 && input.customer_id == 0)
                    {
                        if (input.status == null || input.status.Equals(""))
                        {
                            // Voucher plus dates only, with item, customer and status all unset.
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.VoucherId == input.voucher_id, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Voucher with a status match; reached only with a non-empty status, for the same
                // ordering reason as the earlier status blocks.
                if (input.voucher_id != null || !input.voucher_id.Equals(""))
                {
                    if (input.item_id == 0 && input.customer_id == 0)
                    {
                        if (input.status != null || !input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.VoucherId == input.voucher_id && q.SalesStatus == input.status, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Voucher combined with a customer filter and no status.
                if (input.voucher_id != null || !input.voucher_id.Equals(""))
                {
                    if (input.item_id == 0 && input.customer_id != 0)
                    {
                        if (input.status == null || input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.VoucherId == input.voucher_id && q.CustomerId == input.customer_id, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Voucher, customer and status together; item_id is 0, so ItemId is not
                // constrained.
                if (input.voucher_id != null || !input.voucher_id.Equals(""))
                {
                    if (input.item_id == 0 && input.customer_id != 0)
                    {
                        if (input.status != null || !input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.VoucherId == input.voucher_id && q.CustomerId == input.customer_id && q.SalesStatus == input.status, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Voucher combined with an item filter and no status.
                if (input.voucher_id != null || !input.voucher_id.Equals(""))
                {
                    if (input.item_id != 0 && input.customer_id == 0)
                    {
                        if (input.status == null || input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.VoucherId == input.voucher_id && q.ItemId == input.item_id, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Voucher, item and status together; customer_id is 0, so CustomerId is not
                // constrained.
                if (input.voucher_id != null || !input.voucher_id.Equals(""))
                {
                    if (input.item_id != 0 && input.customer_id == 0)
                    {
                        if (input.status != null || !input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.VoucherId == input.voucher_id && q.ItemId == input.item_id && q.SalesStatus == input.status, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Voucher, item and customer without status. After this block the only case left
                // is the one where all four filters are set.
                if (input.voucher_id != null || !input.voucher_id.Equals(""))
                {
                    if (input.item_id != 0 && input.customer_id != 0)
                    {
                        if (input.status == null || input.status.Equals(""))
                        {
                            var filteredSaleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                           q => q.Date >= input.from_date && q.Date <= input.to_date && q.VoucherId == input.voucher_id && q.ItemId == input.item_id && q.CustomerId == input.customer_id, q => q.OrderBy(i => i.VoucherId));
                            var filteredResult = _mapper.Map<IList<SaleInvoiceDTO>>(filteredSaleInvoices);
                            return Ok(filteredResult);
                        }
                    }
                }

                // Reached only when voucher_id is non-empty, item_id and customer_id are both
                // nonzero and status is non-empty. For example item_id 5, customer_id 7 and a
                // status all must match together with the voucher and the date range.
                var saleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                    q => q.Date >= input.from_date && q.Date <= input.to_date && q.VoucherId == input.voucher_id
                    && q.ItemId == input.item_id && q.CustomerId == input.customer_id && q.SalesStatus == input.status, q => q.OrderBy(i => i.VoucherId));
                var result = _mapper.Map<IList<SaleInvoiceDTO>>(saleInvoices);
                return Ok(result);
            }
            catch (Exception ex)
            {
                // Any failure in the filtering or mapping above, including a body that could not
                // bind, ends here with a 500 response.
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSaleInvoicesByDate)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }

        }

        /// <summary>
        /// Gets an List of SaleInvoices
        /// </summary>
        /// <returns>An List of SaleInvoices</returns>

        [HttpGet("SIVByDecending", Name = "GetSaleInvoicesByDecending")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSaleInvoicesByDecending()
        {
            try
            {
                // Null is passed as the filter argument and OrderByDescending on VoucherId as the
                // ordering, so the full list comes back in descending VoucherId order.
                var saleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                    null,q => q.OrderByDescending(i => i.VoucherId));
                var result = _mapper.Map<IList<SaleInvoiceDTO>>(saleInvoices);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSaleInvoicesByDecending)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Gets an List of SaleInvoices by Voucher Id
        /// </summary>
        /// <returns>An List of SaleInvoices</returns>
        [HttpPost("SIVByVoucherId", Name = "GetSaleInvoicesByVoucherId")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSaleInvoicesByVoucherId([FromBody] ViewSaleInvoiceByVoucherIdDTO voucher_id)
        {
            try
            {
                // The VoucherId is read from the body DTO and matched exactly, with no ordering
                // argument. An unknown voucher gives 200 with an empty list, not 404.
                var saleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                    q => q.VoucherId == voucher_id.VoucherId);
                var result = _mapper.Map<IList<SaleInvoiceDTO>>(saleInvoices);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSaleInvoicesByVoucherId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Gets sale invoices by date with decending
        /// </summary>
        /// <returns>An List of SaleInvoices</returns>

        [HttpPost("SIVByDateWithDecend", Name = "GetSaleInvoicesByDateWithDecend")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSaleInvoicesByDateWithDecend([FromBody] DateRangeInput input)
        {

            try
            {
                // Uses the same inclusive date bounds as GetSaleInvoicesByDate but no other
                // filters, and sorts by VoucherId descending instead of ascending.
                var saleInvoices = await _unitOfWork.SaleInvoices.GetAll(
                    q => q.Date >= input.from_date && q.Date <= input.to_date, q => q.OrderByDescending(i => i.VoucherId));
                var result = _mapper.Map<IList<SaleInvoiceDTO>>(saleInvoices);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSaleInvoicesByDateWithDecend)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }


        /// <summary>
        /// Get a SaleInvoice by its Id
        /// </summary>
        /// <param name="id">The id of the SaleInvoice</param>
        /// <returns>A SaleInvoice Record</returns>

        [HttpGet("{id:int}", Name = "GetSaleInvoiceById")]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSaleInvoiceById(int id)
        {

            try
            {
                // The {id:int} route constraint means only integer ids reach this action; Get
                // returns a single entity or null.
                var saleInvoice = await _unitOfWork.SaleInvoices.Get(q => q.Id == id);
                // A missing record becomes 404 here, unlike the list endpoints, which return an
                // empty 200.
                if (saleInvoice == null)
                {
                    return NotFound();
                }
                var result = _mapper.Map<SaleInvoiceDTO>(saleInvoice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSaleInvoiceById)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Get SaleInvoice with Item Id & Unit Id
        /// </summary>
        /// <returns>A Sale Invoice</returns>
        [HttpGet("SaleInvoiceSpecific", Name = "GetSaleInvoiceSpecific")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSaleInvoiceSpecific([FromQuery] int itemId, [FromQuery] int unitId)
        {
            try
            {
                // The single & is the non-short-circuit Boolean AND; for two bool comparisons it
                // gives the same result as &&, so only rows matching both itemId and unitId are
                // kept.
                var saleInvoice = await _unitOfWork.SaleInvoices.GetAll(
                     q => q.ItemId == itemId & q.UnitId == unitId);
                // The result is a list that may hold several invoices or none, even though a
                // single invoice is described above.
                var result = _mapper.Map<IList<SaleInvoiceDTO>>(saleInvoice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSaleInvoiceSpecific)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Get SaleInvoice with Item Id
        /// </summary>
        /// <returns>A Sale Invoice</returns>
        [HttpGet("SaleInvoiceSpecificByItemId", Name = "GetSaleInvoiceSpecificByItemId")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSaleInvoiceSpecificByItemId([FromQuery] int itemId)
        {
            try
            {
                // A query without itemId binds the int parameter to 0, so this then keeps only
                // invoices whose ItemId is 0.
                var saleInvoice = await _unitOfWork.SaleInvoices.GetAll(
                     q => q.ItemId == itemId);
                var result = _mapper.Map<IList<SaleInvoiceDTO>>(saleInvoice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSaleInvoiceSpecificByItemId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Get SaleInvoice with Customer Id
        /// </summary>
        /// <returns>A Sale Invoice</returns>
        [HttpGet("SaleInvoiceSpecificByCustomerId", Name = "GetSaleInvoiceSpecificByCustomerId")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSaleInvoiceSpecificByCustomerId([FromQuery] int customerId)
        {
            try
            {
                // As with itemId, an absent customerId binds to 0 and filters on CustomerId 0.
                var saleInvoice = await _unitOfWork.SaleInvoices.GetAll(
                     q => q.CustomerId == customerId);
                var result = _mapper.Map<IList<SaleInvoiceDTO>>(saleInvoice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSaleInvoiceSpecificByCustomerId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Creates a SaleInvoice
        /// </summary>
        /// <param name="saleInvoiceDTO">SaleInvoice data</param>
        /// <returns>201</returns>
        [HttpPost]
        [ProducesResponseType(201)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> CreateSaleInvoice([FromBody] CreateSaleInvoiceDTO saleInvoiceDTO)
        {
            // Rejects a body that failed model validation with 400 and the validation errors,
            // before anything is mapped or stored.
            if (!ModelState.IsValid)
            {
                _logger.LogError($"Invalid POST attempt in {nameof(CreateSaleInvoice)}");
                return BadRequest(ModelState);
            }

            try
            {

                // The DTO is mapped to a new entity; the repository receives the entity, never the
                // DTO.
                var saleInvoice = _mapper.Map<SaleInvoice>(saleInvoiceDTO);
                await _unitOfWork.SaleInvoices.Insert(saleInvoice);
                // Save runs after Insert, so the new row is written only once both calls complete;
                // an exception in either lands in the catch below.
                await _unitOfWork.Save();

                // Uses the route name declared on GetSaleInvoiceById, so the Location header
                // points to api/SaleInvoices/{id}. The id is read after Save so any key the save
                // assigns is used. The response body is the entity itself, not a DTO.
                return CreatedAtRoute("GetSaleInvoiceById", new { id = saleInvoice.Id }, saleInvoice);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(CreateSaleInvoice)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Deletes a SaleInvoice
        /// </summary>
        /// <param name="id">Id of SaleInvoice</param>
        /// <returns>204 No Content</returns>
        [HttpDelete("{id:int}")]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> DeleteSaleInvoice(int id)
        {
            // The int route constraint still admits 0 and negative numbers, so those are turned
            // away here with 400 before any database access.
            if (id < 1)
            {
                _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteSaleInvoice)}");
                return BadRequest(ModelState);
            }

            try
            {
                // The record is loaded first only to confirm it exists; the delete below is done
                // by id.
                var saleInvoice = await _unitOfWork.SaleInvoices.Get(q => q.Id == id);


                // A missing record is answered with 400 and a message, not with 404 as in
                // GetSaleInvoiceById.
                if (saleInvoice == null)
                {
                    _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteSaleInvoice)}");
                    return BadRequest("Submitted data is invalid!");
                }

                // Delete by id, then Save; both must complete for the removal to be written.
                await _unitOfWork.SaleInvoices.Delete(id);
                await _unitOfWork.Save();

                // Success returns 204 with no body.
                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(DeleteSaleInvoice)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
    }
}
