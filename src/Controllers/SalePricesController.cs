/*
 * Exposes sale-price records over HTTP for reading, creating, updating and deleting, all through
 * the unit of work's SalePrices repository. Each action queries or changes that repository, and
 * for writes calls Save afterwards; results are mapped to SalePriceDTO lists or single objects
 * with AutoMapper before they are returned. Every action wraps its work in a try block that logs
 * the exception and answers 500 with a fixed message, so exception details reach only the log,
 * never the client. Records are looked up by Id, by ItemId with UnitId, by ItemId alone, or by a
 * date range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;
using Shopfy_for_U_Lorvedex_Web_API.Models;

namespace Shopfy_for_U_Lorvedex_Web_API.Controllers
{
    /// <summary>
    /// The [controller] token takes the class name minus "Controller", so every route here starts
    /// with api/SalePrices.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class SalePricesController : ControllerBase
    {
        /// <summary>
        /// Injected per request; the unit of work supplies both the SalePrices repository and the
        /// Save call that writes pending changes.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<SalePricesController> _logger;
        private readonly IMapper _mapper;

        public SalePricesController(IUnitOfWork unitOfWork, ILogger<SalePricesController> logger, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _logger = logger;
            _mapper = mapper;
        }
        /// <summary>
        /// Returns every sale price, unfiltered and unpaged, mapped to DTOs.
        /// </summary>
        [HttpGet(Name = "GetSalePrices")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetSalePrices()
        {
            try
            {
                var salePrices = await _unitOfWork.SalePrices.GetAll();
                var results = _mapper.Map<IList<SalePriceDTO>>(salePrices);
                return Ok(results);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSalePrices)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        /// <summary>
        /// The int constraint means a non-numeric id matches no route here, so this action never
        /// runs for it.
        /// </summary>
        [HttpGet("{id:int}", Name = "GetSalePriceById")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetSalePriceById(int id)
        {
            try
            {
                // Get takes a predicate rather than a key, so the lookup is expressed as a
                // condition on Id.
                var salePrice = await _unitOfWork.SalePrices.Get(q => q.Id == id);
                var result = _mapper.Map<SalePriceDTO>(salePrice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSalePriceById)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        /// <summary>
        /// Uses POST so that the date range can travel in the request body as a DateRangeInput.
        /// </summary>
        [HttpPost("SalePriceByDate", Name = "GetSalePriceByDate")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetSalePriceByDate([FromBody] DateRangeInput input)
        {
            try
            {
                // The range is half-open: from_date is included and to_date is excluded, so from
                // midnight of one day to midnight of the next selects that single day once, and
                // back-to-back ranges never return the same row twice. Results are ordered by Id.
                var salePrices = await _unitOfWork.SalePrices.GetAll(q => q.Date >= input.from_date && q.Date < input.to_date, q => q.OrderBy(i => i.Id));

                var results = _mapper.Map<IList<SalePriceDTO>>(salePrices);
                return Ok(results);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSalePriceByDate)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Same half-open date filter as above, narrowed to one item whose id comes from the query
        /// string while the range comes from the body.
        /// </summary>
        [HttpPost("SalePriceByDateAndItemId", Name = "GetSalePriceByDateAndItemId")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetSalePriceByDateAndItemId([FromBody] DateRangeInput input, [FromQuery] int itemId)
        {
            try
            {
                var salePrices = await _unitOfWork.SalePrices.GetAll(q => q.Date >= input.from_date && q.Date < input.to_date && q.ItemId == itemId, q => q.OrderBy(i => i.Id));

                var results = _mapper.Map<IList<SalePriceDTO>>(salePrices);
                return Ok(results);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSalePriceByDateAndItemId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        /// <summary>
        /// This route name is the target used by CreateSalePrice for the Location header of a new
        /// record.
        /// </summary>
        [HttpGet("SalePriceSpecific", Name = "GetSalePriceSpecific")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetSalePriceSpecific([FromQuery] int itemId, [FromQuery] int unitId)
        {
            try
            {
                // Returns a list, not a single object, because the filter can match several rows
                // with the same item and unit.
                var salePrice = await _unitOfWork.SalePrices.GetAll(q => q.ItemId == itemId & q.UnitId == unitId);
                var result = _mapper.Map<IList<SalePriceDTO>>(salePrice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSalePriceSpecific)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        /// <summary>
        /// Matches every unit of the given item, so the list can hold one entry per unit or more.
        /// </summary>
        [HttpGet("SalePriceSpecificByOnlyItemId", Name = "GetSalePriceSpecificOnlyByItemId")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetSalePriceSpecificOnlyByItemId([FromQuery] int itemId)
        {
            try
            {
                // An item with no sale prices yields an empty list with status 200, not an error.
                var salePrice = await _unitOfWork.SalePrices.GetAll(q => q.ItemId == itemId);
                var result = _mapper.Map<IList<SalePriceDTO>>(salePrice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetSalePriceSpecificOnlyByItemId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpPost]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> CreateSalePrice([FromBody] CreateSalePriceDTO salePriceDTO)
        {
            // Stops before any mapping or database work when the bound DTO fails validation,
            // returning the validation errors.
            if (!ModelState.IsValid)
            {
                _logger.LogError($"Invalid POST attempt in {nameof(CreateSalePrice)}");
                return BadRequest(ModelState);
            }
            try
            {
                // Insert only stages the new entity; the record is written when Save completes on
                // the next line.
                var salePrice = _mapper.Map<SalePrice>(salePriceDTO);
                await _unitOfWork.SalePrices.Insert(salePrice);
                await _unitOfWork.Save();

                // The Location header points at the SalePriceSpecific route with itemId and unitId
                // as query values, and the body is the saved entity rather than a DTO.
                return CreatedAtRoute("GetSalePriceSpecific", new { itemId = salePrice.ItemId, unitId = salePrice.UnitId }, salePrice);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(CreateSalePrice)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Identifies the record by ItemId and UnitId from the query string instead of an id in the
        /// route.
        /// </summary>
        [HttpPut]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> UpdateSalePrice([FromQuery] int ItemId, [FromQuery] int UnitId, [FromBody] UpdateSalePriceDTO salePriceDTO)
        {
            // A missing query int binds as 0, so the less-than-1 checks reject an absent ItemId or
            // UnitId as well as negative values.
            if (!ModelState.IsValid || ItemId < 1 || UnitId < 1)
            {
                _logger.LogError($"Invalid PUT attempt in {nameof(UpdateSalePrice)}");
                return BadRequest(ModelState);
            }

            try
            {
                // Only one record is fetched for the pair; if several rows share the same item and
                // unit, only the one Get returns is updated.
                var salePrice = await _unitOfWork.SalePrices.Get(q => q.ItemId == ItemId & q.UnitId == UnitId);

                if (salePrice == null)
                {
                    _logger.LogError($"Invalid PUT attempt in {nameof(UpdateSalePrice)}");
                    return BadRequest("Submitted data is invalid!");
                }
                // Mapping into the existing entity copies the DTO's values onto it, so properties
                // that the DTO does not map keep their stored values.
                _mapper.Map(salePriceDTO, salePrice);
                _unitOfWork.SalePrices.Update(salePrice);
                // Save must follow Update, otherwise the change is staged but never written and
                // 204 would still be returned.
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(UpdateSalePrice)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        [HttpDelete("{id:int}")]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> DeleteSalePrice(int id)
        {
            // Rejects zero and negative ids before touching the database.
            if (id < 1)
            {
                _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteSalePrice)}");
                return BadRequest(ModelState);
            }
            try
            {
                // The record is loaded first so that an unknown id yields 400 instead of an
                // exception from Delete.
                var salePrice = await _unitOfWork.SalePrices.Get(q => q.Id == id);
                if (salePrice == null)
                {
                    _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteSalePrice)}");
                    return BadRequest("Submitted data is invalid!");
                }

                _unitOfWork.SalePrices.Delete(salePrice);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(DeleteSalePrice)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Removes every sale price for one item and unit pair in a single Save.
        /// </summary>
        [HttpDelete("DeleteByItemUnit")]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> DeleteSalePriceByItemUnit([FromQuery] int itemId, [FromQuery] int unitId)
        {
            // Both ids must be at least 1; a missing query value binds as 0 and fails here.
            if (itemId < 1 || unitId < 1)
            {
                _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteSalePriceByItemUnit)}");
                return BadRequest(ModelState);
            }
            try
            {
                // Collects all rows for the pair so that DeleteRange can remove them together.
                var salePrice = await _unitOfWork.SalePrices.GetAll(q => q.ItemId == itemId & q.UnitId == unitId);

                if (salePrice == null)
                {
                    _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteSalePriceByItemUnit)}");
                    return BadRequest("Submitted data is invalid!");
                }

                // If no rows matched, the range is empty and the request still answers 204.
                _unitOfWork.SalePrices.DeleteRange(salePrice);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(DeleteSalePriceByItemUnit)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        /// <summary>
        /// Removes every sale price for an item, across all of its units.
        /// </summary>
        [HttpDelete("DeleteByOnlyItem")]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> DeleteSalePriceByOnlyItem([FromQuery] int itemId)
        {
            if (itemId < 1)
            {
                _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteSalePriceByOnlyItem)}");
                return BadRequest(ModelState);
            }
            try
            {
                // Same collect-then-delete pattern as DeleteSalePriceByItemUnit, filtered only by
                // ItemId.
                var salePrice = await _unitOfWork.SalePrices.GetAll(q => q.ItemId == itemId);

                if (salePrice == null)
                {
                    _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteSalePriceByOnlyItem)}");
                    return BadRequest("Submitted data is invalid!");
                }

                // All matching rows are removed by the one Save call that follows.
                _unitOfWork.SalePrices.DeleteRange(salePrice);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(DeleteSalePriceByOnlyItem)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
    }
}
