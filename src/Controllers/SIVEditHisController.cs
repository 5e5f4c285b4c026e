/*
 * Exposes HTTP endpoints for reading and adding SIVEditHis records. Each action loads rows through
 * the unit of work's SIVEditHiss repository, maps them with AutoMapper to SIVEditHisDTO and
 * returns them as JSON. The filtered lookups use POST, so their criteria arrive in the request
 * body, and both date filters use the same half-open range. Creation maps the input DTO to the
 * entity, inserts it and saves through the unit of work, then points the client at the by-id
 * route. Each action wraps its data work in a try block that logs any exception and answers with a
 * fixed 500 message.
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
using Shopfy_for_U_Lorvedex_Web_API.Data;
using Shopfy_for_U_Lorvedex_Web_API.IRepository;
using Shopfy_for_U_Lorvedex_Web_API.Models;
using Shopfy_for_U_Lorvedex_Web_API.Repository;

namespace Shopfy_for_U_Lorvedex_Web_API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class SIVEditHisController : ControllerBase
    {
        /// <summary>
        /// The same unit of work supplies both the repository and the Save call, so an inserted row
        /// is only written once Save runs.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<SIVEditHisController> _logger;
        private readonly IMapper _mapper;

        public SIVEditHisController(IUnitOfWork unitOfWork, ILogger<SIVEditHisController> logger, IMapper mapper)
        {
            this._unitOfWork = unitOfWork;
            this._logger = logger;
            this._mapper = mapper;
        }

        [HttpGet(Name = "GetSIVEditHis")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSIVEditHis()
        {
            try
            {
                // No filter or order is passed here, so rows come back in whatever order the
                // repository yields them.
                var sivEdit = await _unitOfWork.SIVEditHiss.GetAll();
                var siViewDTO = _mapper.Map<IList<SIVEditHisDTO>>(sivEdit);
                return Ok(siViewDTO);
            }
            catch (Exception e)
            {
                // The exception details go only to the log, and the client gets a fixed message.
                _logger.LogError(e, "Something Went Wrong in the GetSIVEditHis");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        /// <summary>
        /// CreateSIVEditHis uses this route name when it builds its Created response, so renaming
        /// it here breaks that link.
        /// </summary>
        [HttpGet("{id:int}", Name = "GetSIVEditHisById")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSIVEditHisById(int id)
        {
            try
            {
                var sivEdit = await _unitOfWork.SIVEditHiss.Get(q => q.Id == id);
                var sivEditDTO = _mapper.Map<SIVEditHisDTO>(sivEdit);
                return Ok(sivEditDTO);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Something Went Wrong in the GetSIVEditHisById");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpPost("SIVByDateAndVID", Name = "GetSIVEditHisByDateAndVID")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSIVEditHisByDateAndVID([FromBody] DateRangeInput input, [FromQuery] string voucher_no)
        {
            try
            {
                // The range is half-open: Date >= from_date and Date < to_date. A row dated
                // exactly at to_date is left out, so to cover a whole last day, set to_date to the
                // following midnight. voucher_no comes from the query string while the dates come
                // from the body. Every match shares one VoucherId, so the OrderBy does not settle
                // the order among them.
                var sivEditHis = await _unitOfWork.SIVEditHiss.GetAll(q => q.Date >= input.from_date && q.Date < input.to_date && q.VoucherId == voucher_no, q => q.OrderBy(i => i.VoucherId));

                var siViewDTO = _mapper.Map<IList<SIVEditHisDTO>>(sivEditHis);
                return Ok(siViewDTO);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Something Went Wrong in the GetSIVEditHisByDateAndVID");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpPost("SIVByDate", Name = "GetSIVEditHisByDate")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSIVEditHisByDate([FromBody] DateRangeInput input)
        {
            try
            {
                // This uses the same half-open range as the voucher-filtered lookup, without a
                // voucher condition, and sorts the matches by VoucherId.
                var sivEditHis = await _unitOfWork.SIVEditHiss.GetAll(q => q.Date >= input.from_date && q.Date < input.to_date, q => q.OrderBy(i => i.VoucherId));

                var siViewDTO = _mapper.Map<IList<SIVEditHisDTO>>(sivEditHis);
                return Ok(siViewDTO);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Something Went Wrong in the GetSIVEditHisByDate");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpPost("SIVByVoucherNo", Name = "GetSIVEditHisByVoucherNo")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSIVEditHisByVoucherNo([FromBody] ViewSIVEditHisByVoucherNoDTO voucher_no)
        {
            try
            {
                // Only the VoucherId property of the body object is used, as an exact match.
                var sivEditHis = await _unitOfWork.SIVEditHiss.GetAll(q => q.VoucherId == voucher_no.VoucherId, q => q.OrderBy(i => i.VoucherId));

                var siViewDTO = _mapper.Map<IList<SIVEditHisDTO>>(sivEditHis);
                return Ok(siViewDTO);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Something Went Wrong in the GetSIVEditHisByVoucherNo");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpPost("SIVIsExist", Name = "GetSIVEditHisIsExist")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetSIVEditHisIsExist([FromBody] CreateSIVEditHisDTO siv_edit_his)
        {
            try
            {
                // A row counts as existing only when all eleven listed fields equal the input's
                // values exactly, including Qty and TotalSales. Id is not compared. The caller
                // gets the matching rows as a list rather than a yes/no answer.
                var sivEditHis = await _unitOfWork.SIVEditHiss.GetAll(q => q.Date == siv_edit_his.Date && 
                q.VoucherId == siv_edit_his.VoucherId && q.CustomerId == siv_edit_his.CustomerId && q.ItemId == siv_edit_his.ItemId
                && q.UnitId == siv_edit_his.UnitId && q.Qty == siv_edit_his.Qty && q.TotalSales == siv_edit_his.TotalSales && q.Status == siv_edit_his.Status
                && q.EditTimes == siv_edit_his.EditTimes && q.PurchasesPriceId == siv_edit_his.PurchasesPriceId && q.SalesPriceId == siv_edit_his.SalesPriceId, q => q.OrderBy(i => i.VoucherId));

                var siViewDTO = _mapper.Map<IList<SIVEditHisDTO>>(sivEditHis);
                return Ok(siViewDTO);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Something Went Wrong in the GetSIVEditHisIsExist");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

        [HttpPost]
        [ProducesResponseType(201)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> CreateSIVEditHis([FromBody] CreateSIVEditHisDTO saleInvoiceDTO)
        {
            // Validation runs before the try block, so an invalid body yields 400 with the
            // ModelState errors and never reaches the repository.
            if (!ModelState.IsValid)
            {
                _logger.LogError("Invalid POST attempt in CreateSIVEditHis");
                return BadRequest(ModelState);
            }

            try
            {
                var sivEditHis = _mapper.Map<SIVEditHis>(saleInvoiceDTO);
                await _unitOfWork.SIVEditHiss.Insert(sivEditHis);
                // Insert only stages the row and Save writes it. Id is read after this, so a key
                // set during the save appears in the location route.
                await _unitOfWork.Save();

                // The route name must match the Name on GetSIVEditHisById. The response body is
                // the entity itself, not a DTO.
                return CreatedAtRoute("GetSIVEditHisById", new { id = sivEditHis.Id }, sivEditHis);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Something Went Wrong in the CreateSIVEditHis");
                return StatusCode(500, "Internal Server Error. Please Try Again Later.");
            }
        }

    }
}
