/*
 * Exposes HTTP endpoints under api/ItemUnits for reading, creating, updating and deleting rows
 * that pair an item with a unit, where each row is identified by its ItemId and UnitId together.
 * Every action works through the ItemUnits repository of the injected unit of work, and AutoMapper
 * converts between entities and DTO types in both directions. Writes follow a fixed order: look up
 * the pair, map or stage the change, then call Save. Each action wraps its work in a try block
 * that logs the exception under the action's name and answers 500 with a fixed message.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Shopfy_for_U_Lorvedex_Web_API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ItemUnitsController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and shared by every action; the unit of work supplies both
        /// the ItemUnits repository and the Save step that ends each write.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<ItemUnitsController> _logger;
        private readonly IMapper _mapper;

        // Constructor
        public ItemUnitsController(IUnitOfWork unitOfWork, ILogger<ItemUnitsController> logger, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _logger = logger;
            _mapper = mapper;
        }

        [HttpGet(Name = "GetItemUnits")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetItemUnits()
        {
            try
            {
                // Returns every pairing with no filter, mapped to a list of ItemUnitDTO.
                var itemUnits = await _unitOfWork.ItemUnits.GetAll();
                var results = _mapper.Map<IList<ItemUnitDTO>>(itemUnits);
                return Ok(results);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the GetItemUnits");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// CreateItemUnit builds its 201 Location header from the route name GetItemUnit, so the
        /// two must stay in step. A request such as ItemUnitSpecific?itemId=3&amp;unitId=5 matches
        /// only the row whose ItemId is 3 and whose UnitId is 5.
        /// </summary>
        [HttpGet("ItemUnitSpecific", Name = "GetItemUnit")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetItemUnit([FromQuery]int itemId, [FromQuery] int unitId)
        {
            try
            {
                var itemUnits = await _unitOfWork.ItemUnits.Get(q => q.ItemId == itemId & q.UnitId == unitId);
                
                var results = _mapper.Map<ItemUnitDTO>(itemUnits);
                return Ok(results);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the GetItemUnit");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Returns every pairing for one item whatever its unit. For example, itemId=3 yields all
        /// rows with ItemId 3 as a list.
        /// </summary>
        [HttpGet("ItemUnitSpecificByItemId", Name = "GetItemUnitsByItemId")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetItemUnitsByItemId([FromQuery] int itemId)
        {
            try
            {
                var itemUnits = await _unitOfWork.ItemUnits.GetAll(q => q.ItemId == itemId);

                var results = _mapper.Map<List<ItemUnitDTO>>(itemUnits);
                return Ok(results);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the GetItemUnitsByItemId");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Returns every pairing for one unit whatever its item. For example, unitId=5 yields all
        /// rows with UnitId 5.
        /// </summary>
        [HttpGet("ItemUnitSpecificByUnitId", Name = "GetItemUnitsByUnitId")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetItemUnitsByUnitId([FromQuery] int unitId)
        {
            try
            {
                var itemUnits = await _unitOfWork.ItemUnits.GetAll(q => q.UnitId == unitId);

                var results = _mapper.Map<List<ItemUnitDTO>>(itemUnits);
                return Ok(results);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the GetItemUnitsByUnitId");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpGet("ItemUnitSpecificJoin", Name = "GetItemUnitJoin")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetItemUnitJoin([FromQuery] int itemId, [FromQuery] int unitId)
        {
            try
            {
                // This uses the same pair filter as GetItemUnit, but it also passes the names
                // "Items" and "Units" to the repository's Get.
                var itemUnits = await _unitOfWork.ItemUnits.Get(q=> q.ItemId == itemId & q.UnitId == unitId, new List<string> { "Items", "Units" });

                var results = _mapper.Map<ItemUnitDTO>(itemUnits);
                return Ok(results);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the GetItemUnitJoin");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpPost]
        [ProducesResponseType(201)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> CreateItemUnit([FromBody] CreateItemUnitDTO itemUnitDTO)
        {
            // Body validation failures answer 400 with the model-state errors before any database
            // access.
            if (!ModelState.IsValid)
            {
                _logger.LogError("Invalid POST attempt in CreateItemUnit");
                return BadRequest(ModelState);
            }

            try
            {
                // The id pair identifies a row, so an existing match is looked up first. When one
                // is found, nothing is inserted and a 201 is still returned, with the submitted
                // DTO as the body rather than the stored row. Repeating a POST for the same pair
                // therefore adds no second row.
                var checkItemUnit = await _unitOfWork.ItemUnits.Get(q => q.ItemId == itemUnitDTO.ItemId & q.UnitId == itemUnitDTO.UnitId);

                if (checkItemUnit != null)
                {
                    return CreatedAtRoute("GetItemUnit", new { itemId = itemUnitDTO.ItemId, unitId = itemUnitDTO.UnitId }, itemUnitDTO);
                }

                // The DTO is mapped to a new entity, inserted, and then Save runs. The 201
                // response points at the GetItemUnit route using the entity's two ids, with the
                // entity itself as the body.
                var itemUnit = _mapper.Map<ItemUnit>(itemUnitDTO);
                await _unitOfWork.ItemUnits.Insert(itemUnit);
                await _unitOfWork.Save();

                return CreatedAtRoute("GetItemUnit", new { itemId = itemUnit.ItemId, unitId = itemUnit.UnitId }, itemUnit);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the CreateItemUnit");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpPut]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> UpdateItemUnit([FromQuery] int ItemId, [FromQuery] int UnitId, [FromBody] UpdateItemUnitDTO itemUnitDTO)
        {
            // The key pair comes from the query string. A value below 1, such as ItemId=0, is
            // rejected with 400 before the lookup, as is an invalid body.
            if (!ModelState.IsValid || ItemId < 1 || UnitId < 1)
            {
                _logger.LogError("Invalid PUT attempt in UpdateItemUnit");
                return BadRequest(ModelState);
            }

            try
            {
                var itemUnit = await _unitOfWork.ItemUnits.Get(q => q.ItemId == ItemId & q.UnitId == UnitId);
                // A pair with no matching row is answered with 400 rather than 404.
                if (itemUnit == null)
                {
                    _logger.LogError("Invalid PUT attempt in UpdateItemUnit");
                    return BadRequest("Submitted data is invalid!");
                }

                // Mapping onto the loaded entity copies the DTO's values over it in place. Update
                // and then Save store the change, and success returns 204 with no body.
                _mapper.Map(itemUnitDTO, itemUnit);
                _unitOfWork.ItemUnits.Update(itemUnit);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the UpdateItemUnit");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpDelete]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> DeleteItemUnit([FromQuery] int ItemId, [FromQuery] int UnitId)
        {
            // There is no body on a DELETE, so only the id range is checked. For example, UnitId=0
            // gives 400 with no database access.
            if (ItemId < 1 || UnitId < 1)
            {
                _logger.LogError("Invalid DELETE attempt in DeleteItemUnit");
                return BadRequest(ModelState);
            }

            try
            {
                // Only the addressed pair is removed, through Delete and then Save. A pair that is
                // not found answers 400.
                var itemUnit = await _unitOfWork.ItemUnits.Get(q => q.ItemId == ItemId && q.UnitId == UnitId);
                if (itemUnit == null)
                {
                    _logger.LogError("Invalid DELETE attempt in DeleteItemUnit");
                    return BadRequest("Submitted data is invalid!");
                }
                _unitOfWork.ItemUnits.Delete(itemUnit);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the DeleteItemUnit");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpDelete("DeleteByOnlyItemId")]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> DeleteItemUnitByOnlyItemId([FromQuery] int ItemId)
        {
            // Removes every pairing for one item regardless of its unit. For example, ItemId=3
            // deletes all rows with ItemId 3 through a single DeleteRange followed by one Save.
            if (ItemId < 1)
            {
                _logger.LogError("Invalid DELETE attempt in DeleteItemUnitByOnlyItemId");
                return BadRequest(ModelState);
            }

            try
            {
                var itemUnit = await _unitOfWork.ItemUnits.GetAll(q => q.ItemId == ItemId);
                if (itemUnit == null)
                {
                    _logger.LogError("Invalid DELETE attempt in DeleteItemUnitByOnlyItemId");
                    return BadRequest("Submitted data is invalid!");
                }
                _unitOfWork.ItemUnits.DeleteRange(itemUnit);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the DeleteItemUnitByOnlyItemId");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
    }
}
