/*
 * Exposes HTTP endpoints under api/Contain that read, create, update and delete Contain records
 * through the Contains repository on the injected unit of work, using AutoMapper to convert
 * between entities and DTOs. Reads filter by primary Id, by a half-open date range, by item, or by
 * item and unit, and return mapped DTOs with 200. Writes check the model state first, then change
 * the entity through the repository, then await Save on the unit of work. Each action catches any
 * exception, logs it with the action's name and answers 500 with a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;
using Shopfy_for_U_Lorvedex_Web_API.Models;

namespace Shopfy_for_U_Lorvedex_Web_API.Controllers
{
    /// <summary>
    /// [controller] resolves to the class name without its Controller suffix, so every route below
    /// sits under api/Contain.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class ContainController : ControllerBase
    {
        /// <summary>
        /// One unit of work is shared by all actions: Contains is the repository they query and
        /// change, and Save is awaited after each insert, update or delete.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<ContainController> _logger;
        /// <summary>
        /// Converts Contain entities to ContainDTO for responses, and CreateContainDTO or
        /// UpdateContainDTO bodies to or onto Contain entities.
        /// </summary>
        private readonly IMapper _mapper;

        public ContainController(IUnitOfWork unitOfWork, ILogger<ContainController> logger, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _logger = logger;
            _mapper = mapper;
        }
        #region Api Call for Get All Contains
        /// <summary>
        /// Get All Contains
        /// </summary>
        /// <returns></returns>
        [HttpGet(Name = "GetContains")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetContains()
        {

            try
            {
                // All three arguments are null, so no filter and no ordering are applied and rows
                // come back in whatever order the repository yields them.
                var contains = await _unitOfWork.Contains.GetAll(null, null, null);
                // Mapping to IList<ContainDTO> means the response carries the DTO's fields rather
                // than the entity; an empty table gives an empty list and still a 200.
                var result = _mapper.Map<IList<ContainDTO>>(contains);
                return Ok(result);
            }
            catch (Exception ex)
            {
                // nameof keeps the logged action name in step with the method if it is renamed.
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetContains)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Get All By Contain ID
        /// <summary>
        /// get contain by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id:int}", Name = "GetContainById")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetContainById(int id)
        {
            try
            {
                // Matches on the primary Id. There is no not-found branch, so a missing id still
                // goes through the mapper and whatever that yields is returned with 200.
                var contain = await _unitOfWork.Contains.Get(q => q.Id == id);
                var result = _mapper.Map<ContainDTO>(contain);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetContainById)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Get All By Contain Date
        /// <summary>
        /// Get Contain By Date
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost("ContainByDate", Name = "GetContainByDate")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetContainByDate([FromBody] DateRangeInput input)
        {
            try
            {
                // The range is half-open: from_date is included and to_date excluded, so covering
                // one whole day means passing that day's midnight as from_date and the next
                // midnight as to_date. Equal bounds match nothing. Results are sorted by Id
                // ascending.
                var contains = await _unitOfWork.Contains.GetAll(
                    q => q.Date >= input.from_date && q.Date < input.to_date,
                    q => q.OrderBy(i => i.Id), null);

                // An empty match gives an empty list with 200, not an error.
                var result = _mapper.Map<IList<ContainDTO>>(contains);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetContainByDate)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Get All By Contain Date and Item Id
        /// <summary>
        /// Get Contain By Date and Item Id
        /// </summary>
        /// <param name="input"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        [HttpPost("ContainByDateAndItemId", Name = "GetContainByDateAndItemId")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetContainByDateAndItemId([FromBody] DateRangeInput input, [FromQuery] int itemId)
        {
            try
            {
                // Same half-open date window as GetContainByDate, narrowed to the single itemId
                // taken from the query string while the range comes from the body.
                var contains = await _unitOfWork.Contains.GetAll(
                    q => q.Date >= input.from_date && q.Date < input.to_date && q.ItemId == itemId,
                    q => q.OrderBy(i => i.Id), null);

                var result = _mapper.Map<IList<ContainDTO>>(contains);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetContainByDateAndItemId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Get Contains by ItemId and UnitId
        /// <summary>
        /// Get Contains by ItemId and UnitId
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        [HttpGet("ContainSpecific", Name = "GetContainSpecific")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetContainSpecific([FromQuery] int itemId, [FromQuery] int unitId)
        {
            try
            {
                // Both ItemId and UnitId must match, and no ordering is applied. CreateContain
                // builds its Location header from this route's name and its itemId and unitId
                // query names, so renaming either breaks that link.
                var contains = await _unitOfWork.Contains.GetAll(q => q.ItemId == itemId & q.UnitId == unitId, null,
                    null);

                var result = _mapper.Map<IList<ContainDTO>>(contains);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetContainSpecific)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Get Contains by ItemId
        /// <summary>
        /// Get Contains by ItemId
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        [HttpGet("ContainSpecificByOnlyItemId", Name = "GetContainSpecificOnlyByItemId")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetContainSpecificOnlyByItemId([FromQuery] int itemId)
        {
            try
            {
                // Filters on the item alone, so every unit recorded for that item is returned,
                // unordered.
                var contains = await _unitOfWork.Contains.GetAll(q => q.ItemId == itemId, null,
                    null);

                var result = _mapper.Map<IList<ContainDTO>>(contains);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetContainSpecificOnlyByItemId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Create a New Contain
        /// <summary>
        /// Api Call for Create a New Contain
        /// </summary>
        /// <param name="containDTO"></param>
        /// <returns></returns>

        [HttpPost]
        [ProducesResponseType(201)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> CreateContain([FromBody] CreateContainDTO containDTO)
        {
            // Rejects an invalid body with 400 and the model-state errors before the repository is
            // touched.
            if (!ModelState.IsValid)
            {
                _logger.LogError($"Invalid POST attempt in {nameof(CreateContain)}");
                return BadRequest(ModelState);
            }
            try
            {
                // The create DTO becomes a new entity, which is inserted and then saved. Without
                // the awaited Save nothing is written by this action.
                var contain = _mapper.Map<Contain>(containDTO);
                await _unitOfWork.Contains.Insert(contain);
                await _unitOfWork.Save();

                // The Location header points at the GetContainSpecific route with the new row's
                // item and unit ids as query values, not at a lookup by Id. The response body is
                // the inserted entity itself rather than a DTO.
                return CreatedAtRoute("GetContainSpecific", new { itemId = contain.ItemId, unitId = contain.UnitId },
                    contain);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(CreateContain)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Update a Contain
        /// <summary>
        /// Api Call for Update a Contain
        /// </summary>
        /// <param name="ItemId"></param>
        /// <param name="UnitId"></param>
        /// <param name="containDTO"></param>
        /// <returns></returns>
        [HttpPut]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> UpdateContain([FromQuery]int ItemId,[FromQuery] int UnitId,[FromBody] UpdateContainDTO containDTO)
        {
            // Ids below 1 are rejected along with an invalid model. For example, ItemId=0 gives
            // 400 even when ModelState holds no errors, so the returned error dictionary may be
            // empty.
            if (!ModelState.IsValid || ItemId < 1 || UnitId < 1)
            {
                _logger.LogError($"Invalid PUT attempt in {nameof(UpdateContain)}");
                return BadRequest(ModelState);
            }

            try
            {
                // The row is found by its item and unit pair, not by Id. When no row matches, the
                // action answers 400 rather than 404.
                var contain = await _unitOfWork.Contains.Get(q => q.ItemId == ItemId & q.UnitId == UnitId);
                if (contain == null)
                {
                    _logger.LogError($"Invalid PUT attempt in {nameof(UpdateContain)}");
                    return BadRequest("Submitted data is invalid!");
                }

                // This overload writes the DTO's mapped values onto the loaded entity in place, so
                // properties the mapping does not set keep their stored values.
                _mapper.Map(containDTO, contain);
                _unitOfWork.Contains.Update(contain);
                // The update is only persisted once Save runs. On success the action answers 204
                // with no body.
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(UpdateContain)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Delete a Contains
        /// <summary>
        /// Api Call for Delete a Contains
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpDelete("{id:int}")]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> DeleteContain(int id)
        {
            // Rejects zero and negative ids before any database call. The int route constraint
            // already keeps non-numeric ids from reaching this action.
            if (id < 1)
            {
                _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteContain)}");
                return BadRequest(ModelState);
            }

            try
            {
                // Serves only as an existence check. A missing row gets 400 with a fixed message
                // rather than 404.
                var contain = await _unitOfWork.Contains.Get(q => q.Id == id);
                if (contain == null)
                {
                    _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteContain)}");
                    return BadRequest("Submitted data is invalid!");
                }

                // Removes the fetched entity through the entity-based Delete, which is not
                // awaited, and the awaited Save that follows persists the removal.
                _unitOfWork.Contains.Delete(contain);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(DeleteContain)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion
    }
}
