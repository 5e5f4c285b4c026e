/*
 * Exposes HTTP endpoints under api/PurchasePrices for reading, creating, updating and deleting
 * purchase price records. Each action works through the injected unit of work's PurchasePrices
 * repository, and AutoMapper converts between entity and DTO types in whichever direction the
 * action needs. Reads filter by id, by item, by item and unit, or by a half-open date range, and
 * return PurchasePriceDTO values. Writes call the repository and then await Save before
 * responding. Update and the item/unit deletes find rows by item and unit values rather than by
 * id, while the single delete uses id. Every repository call sits in a try block whose catch logs
 * the exception and returns a fixed 500 message.
 */
using AutoMapper;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Shopfy_for_U_Lorvedex_Web_API.Controllers
{
    /// <summary>
    /// Resolves to api/PurchasePrices, because ASP.NET Core replaces [controller] with the class
    /// name minus its Controller suffix; every action route below is relative to it.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class PurchasePricesController : ControllerBase
    {

        /// <summary>
        /// Gives access to the PurchasePrices repository and to Save; each write action awaits Save
        /// after its repository call.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<PurchasePricesController> _logger;
        /// <summary>
        /// Converts both ways: entities to PurchasePriceDTO for responses, and create or update
        /// DTOs into or onto PurchasePrice entities.
        /// </summary>
        private readonly IMapper _mapper;

        /// <summary>
        /// All three dependencies come from dependency injection, and ASP.NET Core creates a
        /// controller instance per request by default.
        /// </summary>
        public PurchasePricesController(IUnitOfWork unitOfWork,
            ILogger<PurchasePricesController> logger,
            IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _logger = logger;
            _mapper = mapper;
        }

        [HttpGet(Name = "GetPurchasePrices")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetPurchasePrices()
        {
            try
            {
                // GetAll is called with no filter or ordering arguments, unlike the date queries
                // below, which sort by Id.
                var purchasePrices = await _unitOfWork.PurchasePrices.GetAll();
                                                       
                // The whole collection is mapped in one call, and the mapped list is returned with
                // 200 even when it is empty.
                var results = _mapper.Map<IList<PurchasePriceDTO>>(purchasePrices);
                return Ok(results);
            }
            catch (Exception ex)
            {
                // The log entry carries the exception and the action name taken from nameof, while
                // the client receives only the fixed message on the next line.
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetPurchasePrices)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }


        /// <summary>
        /// The :int constraint means a non-numeric segment, such as api/PurchasePrices/abc, does
        /// not select this action.
        /// </summary>
        [HttpGet("{id:int}", Name = "GetPurchasePriceById")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetPurchasePriceById(int id)
        {
            try
            {
                // Get looks up a single row by primary key. The mapped value is returned with 200,
                // and this action has no separate not-found branch.
                var purchasePrice = await _unitOfWork.PurchasePrices.Get(q => q.Id == id);
                var result = _mapper.Map<PurchasePriceDTO>(purchasePrice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetPurchasePriceById)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Reached by POST to api/PurchasePrices/PurchasePriceByDate, with the DateRangeInput in
        /// the JSON body.
        /// </summary>
        [HttpPost("PurchasePriceByDate", Name = "GetPurchasePriceByDate")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetPurchasePriceByDate([FromBody] DateRangeInput input)
        {
            try
            {
                // The window is half-open: from_date is inclusive and to_date is exclusive. A row
                // dated exactly at to_date is left out, so two back-to-back ranges that share that
                // boundary never both return it. Results are ordered by Id ascending.
                var purchasePrice = await _unitOfWork.PurchasePrices.GetAll(q=> q.Date >= input.from_date && q.Date < input.to_date, q=> q.OrderBy(i => i.Id));
                
                var result = _mapper.Map<IList<PurchasePriceDTO>>(purchasePrice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetPurchasePriceByDate)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }


        /// <summary>
        /// Takes the date range from the body and the item from the query string, for example POST
        /// .../PurchasePriceByDateAndItemId?itemId=7.
        /// </summary>
        [HttpPost("PurchasePriceByDateAndItemId", Name = "GetPurchasePriceByDateAndItemId")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetPurchasePriceByDateAndItemId([FromBody] DateRangeInput input, [FromQuery] int itemId)
        {
            try
            {
                // Uses the same half-open date window as the plain date query, narrowed to one
                // ItemId and also ordered by Id.
                var purchasePrice = await _unitOfWork.PurchasePrices.GetAll(q => q.Date >= input.from_date && q.Date < input.to_date && q.ItemId == itemId, q => q.OrderBy(i => i.Id));

                var result = _mapper.Map<IList<PurchasePriceDTO>>(purchasePrice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetPurchasePriceByDateAndItemId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        //Get specific purchase prices
        [HttpGet("PurchasePriceSpecific", Name = "GetPurchasePriceSpecific")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetPurchasePriceSpecific([FromQuery] int itemId, [FromQuery] int unitId)
        {
            try
            {
                // Both ItemId and UnitId must match. Here & on two bools gives the same result as
                // && but evaluates both sides. Because GetAll is used, every row for the pair
                // comes back as a list.
                var purchasePrice = await _unitOfWork.PurchasePrices.GetAll(q => q.ItemId == itemId & q.UnitId == unitId);
      
                var result = _mapper.Map<IList<PurchasePriceDTO>>(purchasePrice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetPurchasePriceSpecific)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");

            }
        }

        // Get Purchase Price Specific Only by Item Id
        [HttpGet("PurchasePriceSpecificByOnlyItemId", Name = "GetPurchasePriceSpecificOnlyByItemId")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> GetPurchasePriceSpecificOnlyByItemId([FromQuery] int itemId)
        {
            try
            {
                // Returns every price row for the item, across all units.
                var purchasePrice = await _unitOfWork.PurchasePrices.GetAll(q => q.ItemId == itemId);

                var result = _mapper.Map<IList<PurchasePriceDTO>>(purchasePrice);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetPurchasePriceSpecificOnlyByItemId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");

            }
        }






        /// <summary>
        /// Handles POST to api/PurchasePrices with a CreatePurchasePriceDTO body.
        /// </summary>
        [HttpPost]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> CreatePurchasePrice([FromBody] CreatePurchasePriceDTO purchasePriceDTO)
        {

            //**   Confirming the object valid
            if (!ModelState.IsValid)
            {
                // When binding or validation fails, the ModelState errors are returned with 400
                // and the repository is never called.
                _logger.LogError($"Invalid POST attempt in {nameof(CreatePurchasePrice)}");
                return BadRequest(ModelState);
            }


            try
            {
                // The DTO becomes a new PurchasePrice entity. Insert and then Save are awaited, in
                // that order, before the response is built.
                var purchasePrice = _mapper.Map<PurchasePrice>(purchasePriceDTO);
                
                await _unitOfWork.PurchasePrices.Insert(purchasePrice);
                await _unitOfWork.Save();
                // The Location header points at GetPurchasePriceSpecific with the item and unit as
                // query values, such as ?itemId=7&unitId=2. The response body is the entity itself
                // rather than a PurchasePriceDTO.
                return CreatedAtRoute("GetPurchasePriceSpecific", new { itemId = purchasePrice.ItemId, unitId = purchasePrice.UnitId }, purchasePrice);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(CreatePurchasePrice)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }




        /// <summary>
        /// Handles PUT to api/PurchasePrices with ItemId and UnitId in the query string and the new
        /// values in the body; the row is found by that pair, not by Id.
        /// </summary>
        [HttpPut()]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> UpdatePurchasePrice([FromQuery] int ItemId, [FromQuery] int UnitId ,[FromBody] UpdatePurchasePriceDTO purchasePriceDTO)
        {
            // Values below 1 are rejected before any lookup, so ItemId=0, or an omitted query
            // value that binds to the int default 0, gets 400.
            if (!ModelState.IsValid || ItemId < 1 || UnitId <1)
            {
                _logger.LogError($"Invalid PUT attempt in {nameof(UpdatePurchasePrice)}");
                return BadRequest(ModelState);
            }


            try
            {
                // Get returns a single entity for the pair. When it returns null, the request ends
                // with 400 and the message below, not 404.
                var purchasePrice = await _unitOfWork.PurchasePrices.Get(q => q.ItemId == ItemId & q.UnitId == UnitId);
                if (purchasePrice == null)
                {
                    _logger.LogError($"Invalid PUT attempt in {nameof(UpdatePurchasePrice)}");
                    return BadRequest("Submitted data is invalid!");
                }


                // Writes the DTO's values onto the loaded entity in place instead of creating a
                // new one; Update and Save follow.
                _mapper.Map(purchasePriceDTO, purchasePrice);
                _unitOfWork.PurchasePrices.Update(purchasePrice);
                await _unitOfWork.Save();
                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(UpdatePurchasePrice)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }




        /// <summary>
        /// Deletes one row by primary key. The :int constraint and the id &lt; 1 check keep
        /// non-numeric, zero and negative ids away from the repository.
        /// </summary>
        [HttpDelete("{id:int}")]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> DeletePurchasePrice(int id)
        {
            if (id < 1)
            {
                _logger.LogError($"Invalid DELETE attempt in {nameof(DeletePurchasePrice)}");
                return BadRequest(ModelState);
            }


            try
            {
                // If no row is found, the response is 400 with a message; only a found entity
                // reaches Delete.
                var purchasePrice = await _unitOfWork.PurchasePrices.Get(q => q.Id == id);
                if (purchasePrice == null)
                {
                    _logger.LogError($"Invalid DELETE attempt in {nameof(DeletePurchasePrice)}");
                    return BadRequest("Submitted data is invalid!");
                }

                _unitOfWork.PurchasePrices.Delete(purchasePrice);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(DeletePurchasePrice)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }

        }


        /// <summary>
        /// Removes the rows matching both itemId and unitId. GetAll is used, so several rows for
        /// the same pair are removed together.
        /// </summary>
        [HttpDelete("DeleteByItemUnit")]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> DeletePurchasePriceByItemUnit([FromQuery] int itemId, [FromQuery] int unitId)
        {
            // Either value below 1, including an omitted query value bound as 0, ends the request
            // with 400.
            if (itemId < 1 || unitId < 1)
            {
                _logger.LogError($"Invalid DELETE attempt in {nameof(DeletePurchasePriceByItemUnit)}");
                return BadRequest(ModelState);
            }


            try
            {
                var purchasePrice = await _unitOfWork.PurchasePrices.GetAll(q => q.ItemId == itemId & q.UnitId == unitId);
                if (purchasePrice == null)
                {
                    _logger.LogError($"Invalid DELETE attempt in {nameof(DeletePurchasePriceByItemUnit)}");
                    return BadRequest("Submitted data is invalid!");
                }

                // DeleteRange receives the whole matched collection, and a single Save is then
                // awaited for all of it.
                _unitOfWork.PurchasePrices.DeleteRange(purchasePrice);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(DeletePurchasePriceByItemUnit)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }

        }

        /// <summary>
        /// Removes all prices for an item across every unit, for example DELETE
        /// .../DeleteByOnlyItem?itemId=7.
        /// </summary>
        [HttpDelete("DeleteByOnlyItem")]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> DeletePurchasePriceByOnlyItem([FromQuery] int itemId)
        {
            if (itemId < 1)
            {
                _logger.LogError($"Invalid DELETE attempt in {nameof(DeletePurchasePriceByOnlyItem)}");
                return BadRequest(ModelState);
            }


            try
            {
                var purchasePrice = await _unitOfWork.PurchasePrices.GetAll(q => q.ItemId == itemId);
                if (purchasePrice == null)
                {
                    _logger.LogError($"Invalid DELETE attempt in {nameof(DeletePurchasePriceByOnlyItem)}");
                    return BadRequest("Submitted data is invalid!");
                }

                // Every row for the item goes to DeleteRange in one call, followed by one Save.
                _unitOfWork.PurchasePrices.DeleteRange(purchasePrice);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(DeletePurchasePriceByOnlyItem)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }

        }

    }
}
