/*
 * Serves api/Credit endpoints for Credit records. Clients can list all credits ordered by Id, look
 * one up by Id or by a voucher id sent in a POST body, list a customer's credits, and create,
 * update and delete credits. Each action works through the Credits repository on the injected unit
 * of work and uses AutoMapper for entity and DTO conversion. Writes await Save afterwards. The
 * voucher id is the key for create and update: creation refuses a voucher id that already exists,
 * and updates locate the row by the voucher id in the query string. Lookups by Id and deletes use
 * the numeric Id.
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
    /// Reads by Id live under the CreditById/{id} sub-path, while DELETE takes {id} directly under
    /// api/Credit.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class CreditController : ControllerBase
    {
        /// <summary>
        /// Credits is the repository each action queries or changes, and Save is awaited after
        /// every insert, update or delete.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<CreditController> _logger;
        private readonly IMapper _mapper;

        public CreditController(IUnitOfWork unitOfWork, ILogger<CreditController> logger, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _logger = logger;
            _mapper = mapper;
        }
 
        #region Api Call for Get All Credit
        /// <summary>
        /// Api Call for Get All Credit
        /// </summary>
        /// <returns></returns>
        [HttpGet(Name = "GetCredits")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetCredits()
        {

            try
            {
                // No filter is applied, and the second argument sorts by Id ascending, so the list
                // order is stable, unlike the unordered list in GetContains.
                var credit = await _unitOfWork.Credits.GetAll(null,q => q.OrderBy(i => i.Id),null);
                var result = _mapper.Map<IList<CreditDTO>>(credit);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetCredits)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Get Credit By ID

        /// <summary>
        /// Api Call for Get Credit By ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("CreditById/{id:int}", Name = "GetCreditById")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetCreditById(int id)
        {
            try
            {
                // There is no not-found branch, so a missing id still goes through the mapper and
                // the result is returned with 200.
                var credit = await _unitOfWork.Credits.Get(q=>q.Id == id);
                var result = _mapper.Map<CreditDTO>(credit);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetCreditById)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Get Credit By VoucherId

        /// <summary>
        /// Api Call for Get Credit By VoucherId
        /// </summary>
        /// <param name="voucher_id"></param>
        /// <returns></returns>
        [HttpPost("CreditByVoucherId", Name = "GetCreditByVoucherId")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetCreditByVoucherId([FromBody] ViewCreditByVoucherIdDTO voucher_id)
        {
            try
            {
                // The voucher id arrives in a body DTO, which is why this read is a POST. A
                // missing voucher falls through to the mapper and is still answered with 200.
                var credit = await _unitOfWork.Credits.Get(q => q.VoucherId == voucher_id.VoucherId);
                var result = _mapper.Map<CreditDTO>(credit);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetCreditByVoucherId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion


        #region Api Call for Get Credit By CustomerId

        /// <summary>
        /// Api Call for Get Credit By CustomerId
        /// </summary>
        /// <param name="customer_id"></param>
        /// <returns></returns>
        [HttpGet("CreditByCustomerId", Name = "GetCreditByCustomerId")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetCreditByCustomerId([FromQuery] int customer_id)
        {
            try
            {
                // Returns every credit for the customer, unordered; a customer with none gets an
                // empty list and 200.
                var credit = await _unitOfWork.Credits.GetAll(q => q.CustomerId == customer_id,null,null);
                var result = _mapper.Map<IList<CreditDTO>>(credit);
                return Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(GetCreditByCustomerId)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Create a New Credit

        /// <summary>
        /// Api Call for Create a New Credit
        /// </summary>
        /// <param name="creditDTO"></param>
        /// <returns></returns>
        
        [HttpPost]
        [ProducesResponseType(201)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> CreateCredit([FromBody] CreateCreditDTO creditDTO)
        {
            // An invalid body is refused with 400 before the duplicate check or any insert.
            if (!ModelState.IsValid)
            {
                _logger.LogError($"Invalid POST attempt in {nameof(CreateCredit)}");
                return BadRequest(ModelState);
            }

            try
            {
                // Looks for an existing credit with the same voucher id. Finding one stops
                // creation with 400, so a voucher id maps to at most one credit created through
                // this action.
                var getCredit = await _unitOfWork.Credits.Get(q => q.VoucherId == creditDTO.VoucherId);
                if (getCredit != null)
                {
                    _logger.LogError($"Invalid POST attempt in {nameof(CreateCredit)}");
                    return BadRequest("Submitted data is duplicate!");
                }

                // The DTO becomes a new entity, which is inserted and then saved; the order
                // matters because Save persists what Insert queued.
                var credit = _mapper.Map<Credit>(creditDTO);
                await _unitOfWork.Credits.Insert(credit);
                await _unitOfWork.Save();

                // credit.Id is read after Save, so the Location link to the GetCreditById route
                // uses the id as it stands once the save has run. The body is the entity itself,
                // not a DTO.
                return CreatedAtRoute("GetCreditById", new {id = credit.Id}, credit);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(CreateCredit)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }

        }
        #endregion

        #region Api Call for Update a Credit

        /// <summary>
        /// Api Call for Update a Credit
        /// </summary>
        /// <param name="voucherId"></param>
        /// <param name="creditDTO"></param>
        /// <returns></returns>
        [HttpPut]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> UpdateCredit([FromQuery] string voucherId,[FromBody] UpdateCreditDTO creditDTO)
        {
            // Only model state is checked here. The voucher id is validated only by whether a
            // matching row exists below.
            if (!ModelState.IsValid )
            {
                _logger.LogError($"Invalid PUT attempt in {nameof(UpdateCredit)}");
                return BadRequest(ModelState);
            }

            try
            {
                // The row is located by voucher id rather than by Id. No match gives 400 rather
                // than 404.
                var credit = await _unitOfWork.Credits.Get(q => q.VoucherId == voucherId);
                if (credit == null)
                {
                    _logger.LogError($"Invalid PUT attempt in {nameof(UpdateCredit)}");
                    return BadRequest("Submitted data is invalid!");
                }


                // Copies the DTO's mapped values onto the loaded entity in place; Update and then
                // Save persist them, and the action answers 204 with no body.
                _mapper.Map(creditDTO, credit);
                _unitOfWork.Credits.Update(credit);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(UpdateCredit)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion

        #region Api Call for Delete a Credit

        /// <summary>
        /// Api Call for Delete a Credit
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpDelete("{id:int}")]
        [ProducesResponseType(400)]
        [ProducesResponseType(204)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> DeleteCredit(int id)
        {
            // Rejects zero and negative ids before the database is queried.
            if (id < 1)
            {
                _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteCredit)}");
                return BadRequest(ModelState);
            }

            try
            {
                // The fetched entity only confirms that the row exists; a missing row gets 400
                // with a fixed message.
                var credit = await _unitOfWork.Credits.Get(q=>q.Id == id);
                if (credit == null)
                {
                    _logger.LogError($"Invalid DELETE attempt in {nameof(DeleteCredit)}");
                    return BadRequest("Submitted data is invalid!");
                }

                // Deletion goes through the id-based Delete, which is awaited, unlike the
                // entity-based Delete used for contains. The Save that follows persists the
                // removal.
                await _unitOfWork.Credits.Delete(id);
                await _unitOfWork.Save();

                return NoContent();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Something Went Wrong in the {nameof(DeleteCredit)}");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }
        #endregion
    }
}
