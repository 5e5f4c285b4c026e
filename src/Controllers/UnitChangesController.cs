/*
 * Serves unit change records through two actions. A GET returns all of them as UnitChangeDTO
 * values ordered by Id. A PUT loads one row by id, copies the submitted values onto it with
 * AutoMapper and saves through the unit of work. Both actions log failures and answer with a fixed
 * 500 message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Shopfy_for_U_Lorvedex_Web_API.Repository;

namespace Shopfy_for_U_Lorvedex_Web_API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class UnitChangesController : ControllerBase
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<UnitChangesController> _logger;
        private readonly IMapper _mapper;

        public UnitChangesController(IUnitOfWork unitOfWork, ILogger<UnitChangesController> logger, IMapper mapper)
        {
            this._unitOfWork = unitOfWork;
            this._logger = logger;
            this._mapper = mapper;
        }

        [HttpGet(Name = "GetUnitChanges")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetUnitChanges()
        {
            try
            {
                // The null filter together with an OrderBy on Id gives the full list in ascending
                // Id order.
                var unitChanges = await _unitOfWork.UnitChanges.GetAll(null, q => q.OrderBy(i => i.Id));
                var unitChangesDTO = _mapper.Map<IList<UnitChangeDTO>>(unitChanges);
                return Ok(unitChangesDTO);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Something Went Wrong in the GetUnitChanges");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpPut("{id:int}")]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> UpdateUnitChange(int id, [FromBody] UpdateUnitChangeDTO unitChangeDTO)
        {
            // Ids below 1 are refused up front together with any model errors, so an id of 0 or a
            // negative id gets a 400 without a lookup.
            if (!ModelState.IsValid || id < 1)
            {
                _logger.LogError($"Invalid PUT attempt in UpdateUnitChange");
                return BadRequest(ModelState);
            }

            try
            {
                var unitChange = await _unitOfWork.UnitChanges.Get( q=> q.Id == id);

                // A missing row answers 400 with a plain message rather than 404.
                if (unitChange == null)
                {
                    _logger.LogError($"Invalid PUT attempt in UpdateUnitChange");
                    return BadRequest("Submitted data is invalid!");
                }

                // This maps onto the loaded instance instead of creating a new one, so the row
                // keeps its key, and Update and Save write the changed values to that same record.
                _mapper.Map(unitChangeDTO, unitChange);

                _unitOfWork.UnitChanges.Update(unitChange);
                await _unitOfWork.Save();

                // On success the action returns 204 with no body.
                return NoContent();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Something Went Wrong in the UpdateUnitChange");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
    }
}
