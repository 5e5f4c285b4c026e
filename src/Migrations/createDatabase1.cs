/*
 * Builds a SQLite database with Entity Framework Core's migration API. Up creates sixteen tables,
 * puts one seed row into five of them and adds an index on each foreign-key column that needs one.
 * Down drops the same sixteen tables. Up creates the ten tables that reference nothing first, then
 * the tables that point at Items and Units, and last the two invoice tables, which also point at
 * Customers and the two price tables. Down runs in the opposite dependency order: each table is
 * dropped before any table it references.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore;
namespace Shopfy_for_U_Lorvedex_Web_API.Migrations
{
    public partial class createDatabase1 : Migration
    {
        /// <summary>
        /// Creates the initial schema: every table with its keys, foreign keys and indexes, and
        /// the one seed row of each change and notification table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Credits keeps VoucherId and CustomerId as plain columns with no foreign key, so the
            // database accepts any voucher text or customer number here, including one that
            // matches no Customers row. Every Id that carries the Sqlite:Autoincrement annotation
            // becomes INTEGER PRIMARY KEY AUTOINCREMENT. SQLite then hands out ids above the
            // largest one the table has ever held and does not reuse the ids of deleted rows.
            migrationBuilder.CreateTable(
                name: "Credits",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    VoucherId = table.Column<string>(type: "TEXT", nullable: false),
                    CustomerId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreditAmt = table.Column<float>(type: "REAL", nullable: false),
                    PaidAmt = table.Column<float>(type: "REAL", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Credits", x => x.Id);
                });

            // CustomerChanges has no foreign key from CustomerId to Customers, so a change row can
            // outlive the customer it names. The seed row inserted further down depends on this
            // when it stores CustomerId 0. EditStatus and the three name columns are nullable.
            migrationBuilder.CreateTable(
                name: "CustomerChanges",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CustomerId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedCustomerName = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    OldCustomerName = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    NewCustomerName = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    EditStatus = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomerChanges", x => x.Id);
                });

            // Customers declares no foreign keys itself, but SaleInvoices and SIVEditHiss both
            // point at its Id with cascade delete. SQLite does not enforce the maxLength values of
            // 300, 15 and 1000, because the declared type stays plain TEXT, so longer strings are
            // stored unless something above the database rejects them.
            migrationBuilder.CreateTable(
                name: "Customers",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CustomerName = table.Column<string>(type: "TEXT", maxLength: 300, nullable: false),
                    Phone = table.Column<string>(type: "TEXT", maxLength: 15, nullable: true),
                    Address = table.Column<string>(type: "TEXT", maxLength: 1000, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Customers", x => x.Id);
                });

            // ItemChanges has the same shape as CustomerChanges, with an ItemId that no foreign
            // key ties to Items.
            migrationBuilder.CreateTable(
                name: "ItemChanges",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedItemName = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    OldItemName = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    NewItemName = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    EditStatus = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemChanges", x => x.Id);
                });

            // Items holds only a required name. Six tables created below (Contains, ItemUnits,
            // PurchasePrices, SalePrices, SaleInvoices and SIVEditHiss) reference its Id, and each
            // of them declares cascade delete on that key.
            migrationBuilder.CreateTable(
                name: "Items",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ItemName = table.Column<string>(type: "TEXT", maxLength: 300, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Items", x => x.Id);
                });

            // Notifies has just an optional Message and no links to other tables; the seed row
            // below stores null in it, which the nullable column allows.
            migrationBuilder.CreateTable(
                name: "Notifies",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Message = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Notifies", x => x.Id);
                });

            // UnitChanges follows the same pattern as the other two change tables, keyed to units
            // by an unconstrained UnitId.
            migrationBuilder.CreateTable(
                name: "UnitChanges",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    UnitId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedUnitName = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    OldUnitName = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    NewUnitName = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    EditStatus = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UnitChanges", x => x.Id);
                });

            // Units sits beside Items as the principal table of most foreign keys in this
            // migration; the required UnitName has a maxLength of 200 that SQLite does not
            // enforce.
            migrationBuilder.CreateTable(
                name: "Units",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    UnitName = table.Column<string>(type: "TEXT", maxLength: 200, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Units", x => x.Id);
                });

            // VoucherNoChanges holds one optional VoucherId text per row and has no foreign keys
            // in either direction.
            migrationBuilder.CreateTable(
                name: "VoucherNoChanges",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    VoucherId = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_VoucherNoChanges", x => x.Id);
                });

            // VoucherNos stores Date as a required string of up to 30 characters rather than as a
            // DateTime column, next to an integer Number. No foreign key connects it to the
            // VoucherId text used by Credits, SaleInvoices or SIVEditHiss.
            migrationBuilder.CreateTable(
                name: "VoucherNos",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Date = table.Column<string>(type: "TEXT", maxLength: 30, nullable: false),
                    Number = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_VoucherNos", x => x.Id);
                });

            // Contains is the first table with foreign keys, and both tables it names, Items and
            // Units, already exist at this point. Its Date is a DateTime column with store type
            // TEXT, so the SQLite provider writes the value as text and converts it back when
            // reading.
            migrationBuilder.CreateTable(
                name: "Contains",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Date = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    UnitId = table.Column<int>(type: "INTEGER", nullable: false),
                    ContainQty = table.Column<float>(type: "REAL", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Contains", x => x.Id);
                    // With cascade, deleting an Items row also deletes every Contains row that has
                    // that ItemId. This happens only while SQLite foreign-key enforcement is on
                    // for the connection.
                    table.ForeignKey(
                        name: "FK_Contains_Items_ItemId",
                        column: x => x.ItemId,
                        principalTable: "Items",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Contains_Units_UnitId",
                        column: x => x.UnitId,
                        principalTable: "Units",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // ItemUnits has no Id and no autoincrement column; its rows are identified by the item
            // and unit they link.
            migrationBuilder.CreateTable(
                name: "ItemUnits",
                columns: table => new
                {
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    UnitId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key makes each (ItemId, UnitId) pair unique, so inserting the
                    // same pair twice fails with a constraint error. ItemId is the key's leading
                    // column, so lookups by ItemId can use the key's own index. That is why the
                    // index list below has IX_ItemUnits_UnitId but no index on ItemId.
                    table.PrimaryKey("PK_ItemUnits", x => new { x.ItemId, x.UnitId });
                    table.ForeignKey(
                        name: "FK_ItemUnits_Items_ItemId",
                        column: x => x.ItemId,
                        principalTable: "Items",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_ItemUnits_Units_UnitId",
                        column: x => x.UnitId,
                        principalTable: "Units",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // PurchasePriceAmount is declared with the type name "float" instead of REAL. SQLite
            // gives any declared type containing "FLOA" REAL affinity, so the values are stored
            // like those in the REAL columns. Nothing here stops several dated rows for the same
            // item and unit pair.
            migrationBuilder.CreateTable(
                name: "PurchasePrices",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Date = table.Column<DateTime>(type: "TEXT", nullable: false),
                    PurchasePriceAmount = table.Column<float>(type: "float", nullable: false),
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    UnitId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PurchasePrices", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PurchasePrices_Items_ItemId",
                        column: x => x.ItemId,
                        principalTable: "Items",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_PurchasePrices_Units_UnitId",
                        column: x => x.UnitId,
                        principalTable: "Units",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // SalePrices has the same columns, keys and cascade rules as PurchasePrices, with
            // SalePriceAmount holding the amount.
            migrationBuilder.CreateTable(
                name: "SalePrices",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Date = table.Column<DateTime>(type: "TEXT", nullable: false),
                    SalePriceAmount = table.Column<float>(type: "float", nullable: false),
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    UnitId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SalePrices", x => x.Id);
                    table.ForeignKey(
                        name: "FK_SalePrices_Items_ItemId",
                        column: x => x.ItemId,
                        principalTable: "Items",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_SalePrices_Units_UnitId",
                        column: x => x.UnitId,
                        principalTable: "Units",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // SaleInvoices has foreign keys to five tables: Customers, Items, Units,
            // PurchasePrices and SalePrices. All five are created earlier in Up. ContainId is a
            // required integer with no foreign key, so the database does not check it against
            // Contains.
            migrationBuilder.CreateTable(
                name: "SaleInvoices",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Date = table.Column<DateTime>(type: "TEXT", nullable: false),
                    VoucherId = table.Column<string>(type: "TEXT", maxLength: 30, nullable: false),
                    CustomerId = table.Column<int>(type: "INTEGER", nullable: false),
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    UnitId = table.Column<int>(type: "INTEGER", nullable: false),
                    Qty = table.Column<float>(type: "float", nullable: false),
                    TotalSales = table.Column<float>(type: "float", nullable: false),
                    SalesStatus = table.Column<string>(type: "TEXT", maxLength: 20, nullable: false),
                    PurchasesPriceId = table.Column<int>(type: "INTEGER", nullable: false),
                    SalesPriceId = table.Column<int>(type: "INTEGER", nullable: false),
                    ContainId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SaleInvoices", x => x.Id);
                    table.ForeignKey(
                        name: "FK_SaleInvoices_Customers_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "Customers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_SaleInvoices_Items_ItemId",
                        column: x => x.ItemId,
                        principalTable: "Items",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Restrict instead of Cascade: deleting a PurchasePrices row that an invoice
                    // still references fails rather than removing the invoice row, so a price row
                    // can only be deleted once no invoice points at it.
                    table.ForeignKey(
                        name: "FK_SaleInvoices_PurchasePrices_PurchasesPriceId",
                        column: x => x.PurchasesPriceId,
                        principalTable: "PurchasePrices",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // The same Restrict rule applies to sale prices, which makes SaleInvoices
                    // block deletes in both price tables.
                    table.ForeignKey(
                        name: "FK_SaleInvoices_SalePrices_SalesPriceId",
                        column: x => x.SalesPriceId,
                        principalTable: "SalePrices",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_SaleInvoices_Units_UnitId",
                        column: x => x.UnitId,
                        principalTable: "Units",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // SIVEditHiss repeats the SaleInvoices columns and its five foreign keys with the same
            // delete rules. It uses Status in place of SalesStatus and adds a required integer
            // EditTimes. As in SaleInvoices, ContainId has no foreign key.
            migrationBuilder.CreateTable(
                name: "SIVEditHiss",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Date = table.Column<DateTime>(type: "TEXT", nullable: false),
                    VoucherId = table.Column<string>(type: "TEXT", maxLength: 30, nullable: false),
                    CustomerId = table.Column<int>(type: "INTEGER", nullable: false),
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    UnitId = table.Column<int>(type: "INTEGER", nullable: false),
                    Qty = table.Column<float>(type: "float", nullable: false),
                    TotalSales = table.Column<float>(type: "float", nullable: false),
                    Status = table.Column<string>(type: "TEXT", maxLength: 20, nullable: false),
                    EditTimes = table.Column<int>(type: "INTEGER", nullable: false),
                    PurchasesPriceId = table.Column<int>(type: "INTEGER", nullable: false),
                    SalesPriceId = table.Column<int>(type: "INTEGER", nullable: false),
                    ContainId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SIVEditHiss", x => x.Id);
                    table.ForeignKey(
                        name: "FK_SIVEditHiss_Customers_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "Customers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_SIVEditHiss_Items_ItemId",
                        column: x => x.ItemId,
                        principalTable: "Items",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Because of this Restrict key, a price row is blocked from deletion by
                    // references from SIVEditHiss as well as from SaleInvoices.
                    table.ForeignKey(
                        name: "FK_SIVEditHiss_PurchasePrices_PurchasesPriceId",
                        column: x => x.PurchasesPriceId,
                        principalTable: "PurchasePrices",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_SIVEditHiss_SalePrices_SalesPriceId",
                        column: x => x.SalesPriceId,
                        principalTable: "SalePrices",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_SIVEditHiss_Units_UnitId",
                        column: x => x.UnitId,
                        principalTable: "Units",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each seed row sets Id 1 explicitly. In an AUTOINCREMENT table SQLite records that id
            // as used, so the first row the application later inserts without an Id gets 2 or
            // higher. CustomerId 0 is accepted only because that column has no foreign key.
            migrationBuilder.InsertData(
                table: "CustomerChanges",
                columns: new[] { "Id", "CreatedCustomerName", "CustomerId", "EditStatus", "NewCustomerName", "OldCustomerName" },
                columnTypes: new[] { "INTEGER", "TEXT", "INTEGER", "TEXT", "TEXT", "TEXT" },
                values: new object[] { 1, "", 0, "", "", "" });

            // In each InsertData call the column names after Id are listed alphabetically, not in
            // table order. Values and columnTypes match the columns array by position, so
            // reordering one array needs the same reordering in the other two.
            migrationBuilder.InsertData(
                table: "ItemChanges",
                columns: new[] { "Id", "CreatedItemName", "EditStatus", "ItemId", "NewItemName", "OldItemName" },
                columnTypes: new[] { "INTEGER", "TEXT", "TEXT", "INTEGER", "TEXT", "TEXT" },
                values: new object[] { 1, "", "", 0, "", "" });

            // A null Message is allowed because Notifies.Message was created nullable.
            migrationBuilder.InsertData(
                table: "Notifies",
                columns: new[] { "Id", "Message" },
                columnTypes: new[] { "INTEGER", "TEXT" },
                values: new object[] { 1, null });

            // UnitId comes last here only because of the alphabetical column order, and its 0 is
            // accepted for the same reason as CustomerId above.
            migrationBuilder.InsertData(
                table: "UnitChanges",
                columns: new[] { "Id", "CreatedUnitName", "EditStatus", "NewUnitName", "OldUnitName", "UnitId" },
                columnTypes: new[] { "INTEGER", "TEXT", "TEXT", "TEXT", "TEXT", "INTEGER" },
                values: new object[] { 1, "", "", "", "", 0 });

            // VoucherId is nullable in VoucherNoChanges, which is why this null value can be
            // stored.
            migrationBuilder.InsertData(
                table: "VoucherNoChanges",
                columns: new[] { "Id", "VoucherId" },
                columnTypes: new[] { "INTEGER", "TEXT" },
                values: new object[] { 1, null });

            // SQLite does not create indexes for foreign keys by itself. Without these, each
            // cascade or Restrict check on a parent delete would have to scan the child table, and
            // so would joins from child to parent.
            migrationBuilder.CreateIndex(
                name: "IX_Contains_ItemId",
                table: "Contains",
                column: "ItemId");

            migrationBuilder.CreateIndex(
                name: "IX_Contains_UnitId",
                table: "Contains",
                column: "UnitId");

            // This is the only ItemUnits index needed; the composite primary key already covers
            // lookups by ItemId.
            migrationBuilder.CreateIndex(
                name: "IX_ItemUnits_UnitId",
                table: "ItemUnits",
                column: "UnitId");

            migrationBuilder.CreateIndex(
                name: "IX_PurchasePrices_ItemId",
                table: "PurchasePrices",
                column: "ItemId");

            migrationBuilder.CreateIndex(
                name: "IX_PurchasePrices_UnitId",
                table: "PurchasePrices",
                column: "UnitId");

            // SaleInvoices gets five indexes, one per foreign key. ContainId has no foreign key
            // and gets no index.
            migrationBuilder.CreateIndex(
                name: "IX_SaleInvoices_CustomerId",
                table: "SaleInvoices",
                column: "CustomerId");

            migrationBuilder.CreateIndex(
                name: "IX_SaleInvoices_ItemId",
                table: "SaleInvoices",
                column: "ItemId");

            migrationBuilder.CreateIndex(
                name: "IX_SaleInvoices_PurchasesPriceId",
                table: "SaleInvoices",
                column: "PurchasesPriceId");

            migrationBuilder.CreateIndex(
                name: "IX_SaleInvoices_SalesPriceId",
                table: "SaleInvoices",
                column: "SalesPriceId");

            migrationBuilder.CreateIndex(
                name: "IX_SaleInvoices_UnitId",
                table: "SaleInvoices",
                column: "UnitId");

            migrationBuilder.CreateIndex(
                name: "IX_SalePrices_ItemId",
                table: "SalePrices",
                column: "ItemId");

            migrationBuilder.CreateIndex(
                name: "IX_SalePrices_UnitId",
                table: "SalePrices",
                column: "UnitId");

            // SIVEditHiss is indexed the same way as SaleInvoices, one index per foreign-key
            // column.
            migrationBuilder.CreateIndex(
                name: "IX_SIVEditHiss_CustomerId",
                table: "SIVEditHiss",
                column: "CustomerId");

            migrationBuilder.CreateIndex(
                name: "IX_SIVEditHiss_ItemId",
                table: "SIVEditHiss",
                column: "ItemId");

            migrationBuilder.CreateIndex(
                name: "IX_SIVEditHiss_PurchasesPriceId",
                table: "SIVEditHiss",
                column: "PurchasesPriceId");

            migrationBuilder.CreateIndex(
                name: "IX_SIVEditHiss_SalesPriceId",
                table: "SIVEditHiss",
                column: "SalesPriceId");

            migrationBuilder.CreateIndex(
                name: "IX_SIVEditHiss_UnitId",
                table: "SIVEditHiss",
                column: "UnitId");
        }

        /// <summary>
        /// Down only drops tables. Indexes and seed rows are removed with the tables that hold
        /// them, so there are no DropIndex or DeleteData steps.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // With foreign-key enforcement on, SQLite deletes a table's rows before dropping it,
            // and that delete can fail if other tables still reference those rows. Every table
            // holding a foreign key is therefore dropped first: Contains, ItemUnits, SaleInvoices
            // and SIVEditHiss.
            migrationBuilder.DropTable(
                name: "Contains");

            migrationBuilder.DropTable(
                name: "Credits");

            migrationBuilder.DropTable(
                name: "CustomerChanges");

            migrationBuilder.DropTable(
                name: "ItemChanges");

            migrationBuilder.DropTable(
                name: "ItemUnits");

            migrationBuilder.DropTable(
                name: "Notifies");

            // SaleInvoices and SIVEditHiss must be gone before PurchasePrices and SalePrices,
            // whose rows their Restrict keys would otherwise keep from being deleted.
            migrationBuilder.DropTable(
                name: "SaleInvoices");

            migrationBuilder.DropTable(
                name: "SIVEditHiss");

            migrationBuilder.DropTable(
                name: "UnitChanges");

            migrationBuilder.DropTable(
                name: "VoucherNoChanges");

            migrationBuilder.DropTable(
                name: "VoucherNos");

            // No table that references Customers is left at this point, so dropping it cannot hit
            // a foreign-key check.
            migrationBuilder.DropTable(
                name: "Customers");

            migrationBuilder.DropTable(
                name: "PurchasePrices");

            migrationBuilder.DropTable(
                name: "SalePrices");

            // Items and Units are dropped last, once all six tables that pointed at them have been
            // removed.
            migrationBuilder.DropTable(
                name: "Items");

            migrationBuilder.DropTable(
                name: "Units");
        }
    }
}
