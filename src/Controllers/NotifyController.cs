/*
 * Exposes HTTP endpoints under api/Notify to list notify records and to update one record by id.
 * Both work through the Notifies repository of the injected unit of work, with AutoMapper
 * converting between entities and DTOs. The update loads the record, copies the DTO onto it, then
 * calls Update and Save in that order. Both actions log any exception under the action's name and
 * answer 500 with a fixed message.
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
using System.Linq;
using System.Threading.Tasks;

namespace Shopfy_for_U_Lorvedex_Web_API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class NotifyController : ControllerBase
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<NotifyController> _logger;
        private readonly IMapper _mapper;

        // Constructor
        public NotifyController(IUnitOfWork unitOfWork, ILogger<NotifyController> logger, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _logger = logger;
            _mapper = mapper;
        }

        [HttpGet(Name = "GetNotifies")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetNotifies()
        {
            try
            {
                // Records are sorted by Id in ascending order, so clients see the same order on
                // every call.
                var notifies = await _unitOfWork.Notifies.GetAll(orderBy: q => q.OrderBy(i => i.Id));

                var results = _mapper.Map<IList<NotifyDTO>>(notifies);
                return Ok(results);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the GetNotifies");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Because of the int constraint, a non-numeric id does not match this route at all.
        /// Numeric ids below 1 are rejected with 400, as are invalid bodies.
        /// </summary>
        [HttpPut("{id:int}")]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> UpdateNotify(int id , [FromBody] UpdateNotifyDTO notifyDTO)
        {
            if (!ModelState.IsValid || id < 1)
            {
                _logger.LogError("Invalid PUT attempt in UpdateNotify");
                return BadRequest(ModelState);
            }

            try
            {
                var notify = await _unitOfWork.Notifies.Get(q => q.Id == id);
                // An unknown id is answered with 400 rather than 404.
                if (notify == null)
                {
                    _logger.LogError("Invalid PUT attempt in UpdateNotify");
                    return BadRequest("Submitted data is invalid!");
                }

                // The DTO's values are copied onto the loaded record in place, and then Update and
                // Save persist the change.
                _mapper.Map(notifyDTO, notify);
                _unitOfWork.Notifies.Update(notify);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Something Went Wrong in the UpdateNotify");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
    }
}
