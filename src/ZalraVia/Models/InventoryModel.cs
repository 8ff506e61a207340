/*
 * Defines the protobuf-net wire contracts for inventory data, in two kinds: bundle types that hold
 * lists, and the row types those lists contain. Inventory carries, in one message, the short-row
 * lists that InventoryMaster, InventoryTransaction and InventoryStock split among themselves, plus
 * PropertyList and PurchaseOrders. Each type whose name ends in Details repeats the fields of a
 * short row and adds a description column beside each ID. Rows never reference one another as
 * objects; they link only through shared values such as PropertyId, ItemSeqId, DeptId, DocId and
 * VendorId. No logic runs here, so all behaviour comes from the serializer reading the
 * ProtoContract and ProtoMember attributes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ZalraVia.Models
{
    /// <summary>
    /// This outer class has no members of its own and no ProtoContract attribute. It only groups
    /// the nested contract types, so other code names them as InventoryModel.Inventory,
    /// InventoryModel.Item and so on.
    /// </summary>
    public class InventoryModel
    {
        #region Download

        /// <summary>
        /// The largest bundle has eighteen list fields, numbered 1 to 18. The serializer matches
        /// fields by these numbers, not by property names, so renaming a property keeps the wire
        /// format unchanged. Changing or reusing a number breaks reading of data that has already
        /// been written. Readers skip numbers they do not know, so a new list needs an unused
        /// number, such as 19.
        /// </summary>
        [ProtoContract]
        public class Inventory
        {
            /// <summary>
            /// Protobuf-net writes a list as repeated entries under its field number. An empty list
            /// therefore writes nothing and reads back the same as an unset one, often as null.
            /// Readers of any list in these bundles should handle null as well as empty.
            /// </summary>
            [ProtoMember(1)]
            public List<PropertyList> PropertyList { get; set; }

            /// <summary>
            /// Purchase and AdjustmentData share the PurchaseAdjustment row type, so a row does not
            /// say which list it came from. The field number of the list holding it is the only
            /// thing that separates the two kinds on the wire.
            /// </summary>
            [ProtoMember(2)]
            public List<PurchaseAdjustment> Purchase { get; set; }

            [ProtoMember(3)]
            public List<PurchaseAdjustment> AdjustmentData { get; set; }

            [ProtoMember(4)]
            public List<Consumption> Consumption { get; set; }

            /// <summary>
            /// In this bundle, CriticalItems is field 5, but in InventoryMaster the same list is
            /// field 1, and StoreType is 9 here but 2 there. Bytes written as one bundle cannot be
            /// read back as the other.
            /// </summary>
            [ProtoMember(5)]
            public List<CriticalItems> CriticalItems { get; set; }

            [ProtoMember(6)]
            public List<StockData> StockData { get; set; }

            [ProtoMember(7)]
            public List<StockStatus> StockStatus { get; set; }

            [ProtoMember(8)]
            public List<PurchaseOrders> PurchaseOrders { get; set; }

            [ProtoMember(9)]
            public List<StoreType> StoreType { get; set; }

            [ProtoMember(10)]
            public List<ItemGroup> ItemGroup { get; set; }

            [ProtoMember(11)]
            public List<Item> Item { get; set; }

            [ProtoMember(12)]
            public List<ItemDetails> ItemDetails { get; set; }

            [ProtoMember(13)]
            public List<Vendor> Vendor { get; set; }

            /// <summary>
            /// Store and Department are both lists of StoreDepartment rows, kept apart only by
            /// field numbers 14 and 15. The same pairing appears as fields 7 and 8 in
            /// InventoryMaster.
            /// </summary>
            [ProtoMember(14)]
            public List<StoreDepartment> Store { get; set; }

            [ProtoMember(15)]
            public List<StoreDepartment> Department { get; set; }

            [ProtoMember(16)]
            public List<DocMaster> DocMaster { get; set; }

            [ProtoMember(17)]
            public List<DocType> DocType { get; set; }

            [ProtoMember(18)]
            public List<UnitMaster> UnitMaster { get; set; }
        }

        /// <summary>
        /// Holds the lookup and master lists of Inventory in the same relative order, but
        /// renumbered from 1 to 11. Inventory fields 5 and 9 to 18 map in turn to fields 1 to 11
        /// here. Code that copies lists between the two types must go by property name, never by
        /// field number.
        /// </summary>
        [ProtoContract]
        public class InventoryMaster
        {
            [ProtoMember(1)]
            public List<CriticalItems> CriticalItems { get; set; }

            [ProtoMember(2)]
            public List<StoreType> StoreType { get; set; }

            [ProtoMember(3)]
            public List<ItemGroup> ItemGroup { get; set; }

            [ProtoMember(4)]
            public List<Item> Item { get; set; }

            [ProtoMember(5)]
            public List<ItemDetails> ItemDetails { get; set; }

            [ProtoMember(6)]
            public List<Vendor> Vendor { get; set; }

            [ProtoMember(7)]
            public List<StoreDepartment> Store { get; set; }

            [ProtoMember(8)]
            public List<StoreDepartment> Department { get; set; }

            [ProtoMember(9)]
            public List<DocMaster> DocMaster { get; set; }

            [ProtoMember(10)]
            public List<DocType> DocType { get; set; }

            [ProtoMember(11)]
            public List<UnitMaster> UnitMaster { get; set; }
        }

        /// <summary>
        /// Holds the detail forms of the item, vendor and critical-item rows, numbered 1 to 3. The
        /// row types differ from those in InventoryMaster, so this bundle is a separate message and
        /// not a longer form of that one.
        /// </summary>
        [ProtoContract]
        public class InventoryMasterDetails
        {
            [ProtoMember(1)]
            public List<ItemMasterDetails> Item { get; set; }

            [ProtoMember(2)]
            public List<VendorDetails> Vendor { get; set; }

            [ProtoMember(3)]
            public List<CriticalItemsDetails> CriticalItems { get; set; }
        }

        /// <summary>
        /// Carries the three movement lists that sit at fields 2 to 4 of Inventory, renumbered here
        /// as 1 to 3. Purchase and AdjustmentData again share one row type and are told apart only
        /// by their field number.
        /// </summary>
        [ProtoContract]
        public class InventoryTransaction
        {
            [ProtoMember(1)]
            public List<PurchaseAdjustment> Purchase { get; set; }

            [ProtoMember(2)]
            public List<PurchaseAdjustment> AdjustmentData { get; set; }

            [ProtoMember(3)]
            public List<Consumption> Consumption { get; set; }
        }

        /// <summary>
        /// Uses the same numbers 1 to 3 as InventoryTransaction, but with detail row types. The two
        /// messages look alike on the wire yet are not interchangeable: reading one as the other
        /// would map detail fields onto short-row field numbers.
        /// </summary>
        [ProtoContract]
        public class InventoryTransactionDetails
        {
            [ProtoMember(1)]
            public List<PurchaseAdjustmentDetails> Purchase { get; set; }

            [ProtoMember(2)]
            public List<PurchaseAdjustmentDetails> AdjustmentData { get; set; }

            [ProtoMember(3)]
            public List<ConsumptionDetails> Consumption { get; set; }
        }


        /// <summary>
        /// Identifies a property with three string IDs (ChainPropertyId, ChainId and PropertyId)
        /// and its name. The other row types refer back only through PropertyId.
        /// </summary>
        [ProtoContract]
        public class PropertyList
        {
            [ProtoMember(1)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(2)]
            public string ChainId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public string PropertyName { get; set; }

            /// <summary>
            /// A DateTime that is never assigned holds default(DateTime), which is
            /// DateTime.MinValue. Consumers therefore see MinValue rather than null when a source
            /// has no date.
            /// </summary>
            [ProtoMember(5)]
            public DateTime BusinessDate { get; set; }
        }

        /// <summary>
        /// Keyed by PropertyId, CurrentPeriod and ItemSeqId. MinQty and CurrentQty are ints, unlike
        /// the float quantities in the movement rows, so only whole amounts fit. Protobuf-net does
        /// not write zero-valued numeric fields by default, so a written zero and an unset value
        /// read back the same.
        /// </summary>
        [ProtoContract]
        public class CriticalItems
        {
            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public int CurrentPeriod { get; set; }

            [ProtoMember(3)]
            public int ItemSeqId { get; set; }

            [ProtoMember(4)]
            public int MinQty { get; set; }

            [ProtoMember(5)]
            public int CurrentQty { get; set; }
        }

        /// <summary>
        /// Repeats the four CriticalItems values and adds property, group, item, pack and unit
        /// description columns. The shared fields take new numbers: for example, MinQty is 4 in
        /// CriticalItems but 15 here, and CurrentQty moves from 5 to 16.
        /// </summary>
        [ProtoContract]
        public class CriticalItemsDetails
        {
            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public string PropertyDesc { get; set; }

            [ProtoMember(3)]
            public int CurrentPeriod { get; set; }

            [ProtoMember(4)]
            public string MainGroupCode { get; set; }

            [ProtoMember(5)]
            public string MainGroupDesc { get; set; }

            [ProtoMember(6)]
            public string ItemGroupId { get; set; }

            [ProtoMember(7)]
            public string ItemGroupDesc { get; set; }

            [ProtoMember(8)]
            public string ItemId { get; set; }

            [ProtoMember(9)]
            public int ItemSeqId { get; set; }

            [ProtoMember(10)]
            public string ItemDesc { get; set; }

            [ProtoMember(11)]
            public string PackId { get; set; }

            [ProtoMember(12)]
            public string PackDesc { get; set; }

            [ProtoMember(13)]
            public string StockUnit { get; set; }

            [ProtoMember(14)]
            public string StockUnitDesc { get; set; }

            [ProtoMember(15)]
            public int MinQty { get; set; }

            [ProtoMember(16)]
            public int CurrentQty { get; set; }
        }

        /// <summary>
        /// One movement line for one item. It gives the item's ItemSeqId and property, the from and
        /// to department IDs, the vendor, the document, and the quantity and value.
        /// </summary>
        [ProtoContract]
        public class PurchaseAdjustment
        {
            [ProtoMember(1)]
            public string FromDeptId { get; set; }

            [ProtoMember(2)]
            public string ToDeptId { get; set; }

            [ProtoMember(3)]
            public int ItemSeqId { get; set; }

            /// <summary>
            /// Quantity and Value are single-precision floats, which hold about seven significant
            /// digits. For example, a value of 1234567.89 is stored as the nearest float,
            /// 1234567.875, so large amounts lose their fractional part. The same applies to every
            /// float amount in these rows.
            /// </summary>
            [ProtoMember(4)]
            public float Quantity { get; set; }

            [ProtoMember(5)]
            public float Value { get; set; }

            /// <summary>
            /// The date of the movement line. Detail rows carry it under the same name, RVDate.
            /// </summary>
            [ProtoMember(6)]
            public DateTime RVDate { get; set; }

            [ProtoMember(7)]
            public string Vendor { get; set; }

            [ProtoMember(8)]
            public string PropertyId { get; set; }

            [ProtoMember(9)]
            public string DocId { get; set; }

            /// <summary>
            /// A free string. Nothing in these types limits its values or checks it against DocType
            /// or DocMaster.
            /// </summary>
            [ProtoMember(10)]
            public string Type { get; set; }
        }

        /// <summary>
        /// The detail form of PurchaseAdjustment, holding the same ten values in a new order with
        /// descriptions beside each ID. For example, Quantity moves from field 4 to 23 and Type
        /// from 10 to 25, so the two row types cannot be read as each other.
        /// </summary>
        [ProtoContract]
        public class PurchaseAdjustmentDetails
        {
            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public string Propertydesc { get; set; }

            [ProtoMember(3)]
            public DateTime RVDate { get; set; }

            [ProtoMember(4)]
            public string Vendor { get; set; }

            [ProtoMember(5)]
            public string VendorName { get; set; }

            [ProtoMember(6)]
            public string DocId { get; set; }

            [ProtoMember(7)]
            public string DocDesc { get; set; }

            [ProtoMember(8)]
            public string FromDeptId { get; set; }

            [ProtoMember(9)]
            public string FromDeptDesc { get; set; }

            [ProtoMember(10)]
            public string ToDeptId { get; set; }

            [ProtoMember(11)]
            public string ToDeptDesc { get; set; }

            [ProtoMember(12)]
            public string MainGroupCode { get; set; }

            [ProtoMember(13)]
            public string MainGroupDesc { get; set; }

            [ProtoMember(14)]
            public string ItemGroupId { get; set; }

            [ProtoMember(15)]
            public string ItemGroupDesc { get; set; }

            [ProtoMember(16)]
            public string ItemId { get; set; }

            [ProtoMember(17)]
            public int ItemSeqId { get; set; }

            [ProtoMember(18)]
            public string ItemDesc { get; set; }

            [ProtoMember(19)]
            public string PackId { get; set; }

            [ProtoMember(20)]
            public string PackDesc { get; set; }

            [ProtoMember(21)]
            public string StockUnit { get; set; }

            [ProtoMember(22)]
            public string StockUnitDesc { get; set; }

            [ProtoMember(23)]
            public float Quantity { get; set; }

            [ProtoMember(24)]
            public float Value { get; set; }

            [ProtoMember(25)]
            public string Type { get; set; }

        }

        /// <summary>
        /// Gives the quantity and value of one item at one property for one stock period. The
        /// period is given both as YearNo and PeriodNo and as a start and end date, with
        /// LastTransDate recording the latest movement date.
        /// </summary>
        [ProtoContract]
        public class StockStatus
        {
            [ProtoMember(1)]
            public DateTime PeriodStartDate { get; set; }

            [ProtoMember(2)]
            public DateTime PeriodEndDate { get; set; }

            [ProtoMember(3)]
            public int ItemSeqId { get; set; }

            [ProtoMember(4)]
            public float Quantity { get; set; }

            [ProtoMember(5)]
            public float Value { get; set; }

            [ProtoMember(6)]
            public string PropertyId { get; set; }

            [ProtoMember(7)]
            public int YearNo { get; set; }

            [ProtoMember(8)]
            public int PeriodNo { get; set; }

            [ProtoMember(9)]
            public DateTime LastTransDate { get; set; }
        }

        /// <summary>
        /// The detail form of StockStatus, adding property, group, item, pack and unit
        /// descriptions. Field numbers are reassigned, with PropertyId first and Quantity and Value
        /// last, at 19 and 20.
        /// </summary>
        [ProtoContract]
        public class StockStatusDetails
        {
            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public string PropertyDesc { get; set; }

            [ProtoMember(3)]
            public DateTime PeriodStartDate { get; set; }

            [ProtoMember(4)]
            public DateTime PeriodEndDate { get; set; }

            /// <summary>
            /// YearNo is declared as a float here but as an int in StockStatus. Code that copies
            /// between the two rows converts the type as part of the assignment.
            /// </summary>
            [ProtoMember(5)]
            public float YearNo { get; set; }

            [ProtoMember(6)]
            public int PeriodNo { get; set; }

            [ProtoMember(7)]
            public DateTime LastTransDate { get; set; }

            [ProtoMember(8)]
            public string MainGroupCode { get; set; }

            [ProtoMember(9)]
            public string MainGroupDesc { get; set; }

            [ProtoMember(10)]
            public string ItemGroupId { get; set; }

            [ProtoMember(11)]
            public string ItemGroupDesc { get; set; }

            [ProtoMember(12)]
            public string ItemId { get; set; }

            [ProtoMember(13)]
            public int ItemSeqId { get; set; }

            [ProtoMember(14)]
            public string ItemDesc { get; set; }

            [ProtoMember(15)]
            public string PackId { get; set; }

            [ProtoMember(16)]
            public string PackDesc { get; set; }

            [ProtoMember(17)]
            public string StockUnit { get; set; }

            [ProtoMember(18)]
            public string StockUnitDesc { get; set; }

            [ProtoMember(19)]
            public float Quantity { get; set; }

            [ProtoMember(20)]
            public float Value { get; set; }
        }

        /// <summary>
        /// Groups the receipt rows (StockData) and the per-period balances (StockStatus), which are
        /// also fields 6 and 7 of Inventory. Here they are numbered 1 and 2.
        /// </summary>
        [ProtoContract]
        public class InventoryStock
        {
            [ProtoMember(1)]
            public List<StockData> StockData { get; set; }

            [ProtoMember(2)]
            public List<StockStatus> StockStatus { get; set; }
        }

        /// <summary>
        /// The detail form of InventoryStock, with the same two field numbers but detail row types,
        /// so the two stock messages are not interchangeable.
        /// </summary>
        [ProtoContract]
        public class InventoryStockDetails
        {
            [ProtoMember(1)]
            public List<StockDataDetails> StockData { get; set; }

            [ProtoMember(2)]
            public List<StockStatusDetails> StockStatus { get; set; }
        }

        /// <summary>
        /// One issue line. It names the item by ItemSeqId, the source and destination by the Store
        /// and Dept strings, and the document by DocId. QuantityIssued and ValueIssued are floats,
        /// with the precision limit noted for PurchaseAdjustment.
        /// </summary>
        [ProtoContract]
        public class Consumption
        {
            [ProtoMember(1)]
            public string Store { get; set; }
            [ProtoMember(2)]
            public string Dept { get; set; }
            [ProtoMember(3)]
            public int ItemSeqId { get; set; }
            [ProtoMember(4)]
            public float QuantityIssued { get; set; }
            [ProtoMember(5)]
            public float ValueIssued { get; set; }
            [ProtoMember(6)]
            public DateTime InDate { get; set; }
            [ProtoMember(7)]
            public string DocId { get; set; }
            [ProtoMember(8)]
            public string PropertyId { get; set; }
        }

        /// <summary>
        /// The detail form of Consumption, with StoreDesc and DeptDesc beside the IDs and group,
        /// item, pack and unit descriptions. The item key in this row is spelled ItemSeqID, so code
        /// that maps rows by property name must use that spelling here.
        /// </summary>
        [ProtoContract]
        public class ConsumptionDetails
        {
            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public string PropertyDesc { get; set; }

            [ProtoMember(3)]
            public DateTime InDate { get; set; }

            [ProtoMember(4)]
            public string DocId { get; set; }

            [ProtoMember(5)]
            public string DocDesc { get; set; }

            [ProtoMember(6)]
            public string Store { get; set; }

            [ProtoMember(7)]
            public string StoreDesc { get; set; }

            [ProtoMember(8)]
            public string Dept { get; set; }

            [ProtoMember(9)]
            public string DeptDesc { get; set; }

            [ProtoMember(10)]
            public string MainGroupCode { get; set; }

            [ProtoMember(11)]
            public string MainGroupDesc { get; set; }

            [ProtoMember(12)]
            public string ItemGroupId { get; set; }

            [ProtoMember(13)]
            public string ItemGroupDesc { get; set; }

            [ProtoMember(14)]
            public string ItemId { get; set; }

            [ProtoMember(15)]
            public int ItemSeqID { get; set; }

            [ProtoMember(16)]
            public string ItemDesc { get; set; }


            [ProtoMember(17)]
            public string PackId { get; set; }

            [ProtoMember(18)]
            public string PackDesc { get; set; }

            [ProtoMember(19)]
            public string StockUnit { get; set; }

            [ProtoMember(20)]
            public string StockUnitDesc { get; set; }

            [ProtoMember(21)]
            public float QuantityIssued { get; set; }

            [ProtoMember(22)]
            public float ValueIssued { get; set; }
        }

        /// <summary>
        /// A vendor entry held per property. Movement and purchase-order rows match it through
        /// their Vendor or VendorId string.
        /// </summary>
        [ProtoContract]
        public class Vendor
        {
            [ProtoMember(1)]
            public string VendorId { get; set; }

            [ProtoMember(2)]
            public string VendorName { get; set; }

            [ProtoMember(3)]
            public string City { get; set; }

            [ProtoMember(4)]
            public string PropertyId { get; set; }
        }

        /// <summary>
        /// Holds the same four vendor values plus PropertyDesc, with PropertyId moved to field 1
        /// and VendorId to field 3.
        /// </summary>
        [ProtoContract]
        public class VendorDetails
        {
            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public string PropertyDesc { get; set; }

            [ProtoMember(3)]
            public string VendorId { get; set; }

            [ProtoMember(4)]
            public string VendorName { get; set; }

            [ProtoMember(5)]
            public string City { get; set; }
        }

        /// <summary>
        /// An item entry keyed by ItemSeqId and PropertyId. Its ItemGroupId and DeptTypeId share
        /// field names with ItemGroup and StoreType, and its StockUnit shares a value space with
        /// UnitMaster's UnitId by name. This short row has no ItemId, which appears only in the
        /// detail rows.
        /// </summary>
        [ProtoContract]
        public class Item
        {
            [ProtoMember(1)]
            public string ItemDesc { get; set; }

            [ProtoMember(2)]
            public string ItemGroupId { get; set; }

            [ProtoMember(3)]
            public string DeptTypeId { get; set; }

            [ProtoMember(4)]
            public string DeptTypeDesc { get; set; }

            [ProtoMember(5)]
            public int ItemSeqId { get; set; }

            /// <summary>
            /// The last issue and receipt dates stay DateTime.MinValue when unset, which is also
            /// what a consumer sees for an item with no recorded movement of that kind.
            /// </summary>
            [ProtoMember(6)]
            public DateTime LastIssueDate { get; set; }

            [ProtoMember(7)]
            public DateTime LastReceiptDate { get; set; }

            [ProtoMember(8)]
            public string StockUnit { get; set; }

            [ProtoMember(9)]
            public string PropertyId { get; set; }
        }

        /// <summary>
        /// The detail form of Item, adding ItemId, pack, unit and main-group columns. The
        /// main-group key here is named MainGroupId, whereas the other detail rows use
        /// MainGroupCode, so mapping code must treat the two names as separate.
        /// </summary>
        [ProtoContract]
        public class ItemMasterDetails
        {
            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public string PropertyDesc { get; set; }

            [ProtoMember(3)]
            public string ItemId { get; set; }

            [ProtoMember(4)]
            public int ItemSeqId { get; set; }

            [ProtoMember(5)]
            public string ItemDesc { get; set; }

            [ProtoMember(6)]
            public string PackId { get; set; }

            [ProtoMember(7)]
            public string PackDesc { get; set; }

            [ProtoMember(8)]
            public string ItemGroupId { get; set; }

            [ProtoMember(9)]
            public string ItemGroupDesc { get; set; }

            [ProtoMember(10)]
            public string DeptTypeId { get; set; }

            [ProtoMember(11)]
            public string DeptTypeDesc { get; set; }

            [ProtoMember(12)]
            public string StockUnit { get; set; }

            [ProtoMember(13)]
            public string StockUnitDesc { get; set; }

            [ProtoMember(14)]
            public string MainGroupId { get; set; }

            [ProtoMember(15)]
            public string MainGroupDesc { get; set; }

            [ProtoMember(16)]
            public DateTime LastIssueDate { get; set; }

            [ProtoMember(17)]
            public DateTime LastReceiptDate { get; set; }
        }

        /// <summary>
        /// A lookup pair of group ID and description for each property. Item, ItemMasterDetails and
        /// the detail rows refer to it through ItemGroupId.
        /// </summary>
        [ProtoContract]
        public class ItemGroup
        {
            [ProtoMember(1)]
            public string ItemGroupId { get; set; }

            [ProtoMember(2)]
            public string ItemGroupDesc { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }
        }

        /// <summary>
        /// A lookup for department types, keyed by DeptTypeId for each property. DeptTypeFlag is a
        /// free string with no constraint here.
        /// </summary>
        [ProtoContract]
        public class StoreType
        {
            [ProtoMember(1)]
            public string DeptTypeId { get; set; }

            [ProtoMember(2)]
            public string DeptTypeFlag { get; set; }

            [ProtoMember(3)]
            public string DeptTypeDesc { get; set; }

            [ProtoMember(4)]
            public string PropertyId { get; set; }
        }

        /// <summary>
        /// Serves both the Store and the Department lists. It carries its own DeptTypeId and
        /// DeptTypeDesc, so a department row can be shown without a separate StoreType lookup.
        /// </summary>
        [ProtoContract]
        public class StoreDepartment
        {
            [ProtoMember(1)]
            public string DeptId { get; set; }

            [ProtoMember(2)]
            public string DeptDesc { get; set; }

            [ProtoMember(3)]
            public string DeptTypeId { get; set; }

            [ProtoMember(4)]
            public string DeptFlag { get; set; }

            [ProtoMember(5)]
            public string DeptTypeDesc { get; set; }

            [ProtoMember(6)]
            public string PropertyId { get; set; }
        }

        /// <summary>
        /// Unlike the other lookups, this one has no PropertyId, so one list of document types is
        /// not split by property. DocMaster and PurchaseOrders refer to it through the shared
        /// DtypeId field name.
        /// </summary>
        [ProtoContract]
        public class DocType
        {
            [ProtoMember(1)]
            public string DtypeFlag { get; set; }

            [ProtoMember(2)]
            public string DtypeId { get; set; }

            [ProtoMember(3)]
            public string DtypeDesc { get; set; }
        }

        /// <summary>
        /// Maps each DocId to a description and a DtypeId for each property. Movement, consumption
        /// and purchase-order rows carry the DocId that matches here.
        /// </summary>
        [ProtoContract]
        public class DocMaster
        {
            [ProtoMember(1)]
            public string DocId { get; set; }

            [ProtoMember(2)]
            public string DocDesc { get; set; }

            [ProtoMember(3)]
            public string DtypeId { get; set; }

            [ProtoMember(4)]
            public string PropertyId { get; set; }
        }

        /// <summary>
        /// A received quantity and value for one item, department and RVDate at one property.
        /// QtyRecvd and ValueRecvd are floats and are not written to the wire when zero.
        /// </summary>
        [ProtoContract]
        public class StockData
        {
            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public int ItemSeqId { get; set; }

            [ProtoMember(3)]
            public string DeptId { get; set; }

            [ProtoMember(4)]
            public DateTime RVDate { get; set; }

            [ProtoMember(5)]
            public float QtyRecvd { get; set; }

            [ProtoMember(6)]
            public float ValueRecvd { get; set; }
        }

        /// <summary>
        /// The detail form of StockData, with descriptions beside each ID. Its quantity and value
        /// fields move to numbers 17 and 18.
        /// </summary>
        [ProtoContract]
        public class StockDataDetails
        {
            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public string PropertyDesc { get; set; }

            [ProtoMember(3)]
            public string DeptId { get; set; }

            [ProtoMember(4)]
            public string DeptDesc { get; set; }

            [ProtoMember(5)]
            public DateTime RVDate { get; set; }

            [ProtoMember(6)]
            public string MainGroupCode { get; set; }

            [ProtoMember(7)]
            public string MainGroupDesc { get; set; }

            [ProtoMember(8)]
            public string ItemGroupId { get; set; }

            [ProtoMember(9)]
            public string ItemGroupDesc { get; set; }

            [ProtoMember(10)]
            public string ItemId { get; set; }

            [ProtoMember(11)]
            public int ItemSeqId { get; set; }

            [ProtoMember(12)]
            public string ItemDesc { get; set; }

            [ProtoMember(13)]
            public string PackId { get; set; }

            [ProtoMember(14)]
            public string PackDesc { get; set; }

            [ProtoMember(15)]
            public string StockUnit { get; set; }

            [ProtoMember(16)]
            public string StockUnitDesc { get; set; }

            [ProtoMember(17)]
            public float QtyRecvd { get; set; }

            [ProtoMember(18)]
            public float ValueRecvd { get; set; }
        }

        #endregion

        #region Purchase Order 
        /// <summary>
        /// A single row mixes order-level fields (PONumber, AmdNumber, dates, flags and amounts)
        /// with the fields of one item line (ItemSeqId, ItemRate, quantities). An order with
        /// several items therefore appears as several rows that repeat the order-level values.
        /// </summary>
        [ProtoContract]
        public class PurchaseOrders
        {
            [ProtoMember(1)]
            public string PropertyId { get; set;}

            /// <summary>
            /// PONumber together with AmdNumber and PropertyId is the combination that these fields
            /// share with PurchaseOrderDetails. Code grouping lines into one order needs all three,
            /// because the same number can recur across amendments.
            /// </summary>
            [ProtoMember(2)]
            public int PONumber { get; set; }

            [ProtoMember(3)]
            public DateTime PODate { get; set;}

            [ProtoMember(4)]
            public int AmdNumber { get; set;}

            [ProtoMember(5)]
            public DateTime StartDate { get; set;}

            [ProtoMember(6)]
            public DateTime EndDate { get; set;}

            [ProtoMember(7)]
            public float TotalAmount { get; set; }

            [ProtoMember(8)]
            public float FinalAmount { get; set; }

            /// <summary>
            /// PendingFlag, PrintedFlag, CancelledFlag and ScheduleFlag are plain strings, and
            /// nothing here limits their values. Comparisons against them must use the exact
            /// strings the producer writes.
            /// </summary>
            [ProtoMember(9)]
            public string PendingFlag { get; set; }

            [ProtoMember(10)]
            public string PrintedFlag { get; set; }

            [ProtoMember(11)]
            public string CancelledFlag { get; set; }

            [ProtoMember(12)]
            public string LastApproveStatus { get; set; }

            [ProtoMember(13)]
            public DateTime ModifiedOn { get; set; }

            /// <summary>
            /// The item-line fields start here. ItemRate, POItemAmount, QtyOrdered, QtyRecvd,
            /// ValueRecvd and TotAmount belong to this ItemSeqId, while TotalAmount and FinalAmount
            /// above belong to the order-level part of the row.
            /// </summary>
            [ProtoMember(14)]
            public int ItemSeqId { get; set; }

            [ProtoMember(15)]
            public float ItemRate { get; set; }

            [ProtoMember(16)]
            public DateTime LastDateRecvd { get; set; }

            [ProtoMember(17)]
            public float POItemAmount { get; set; }

            [ProtoMember(18)]
            public float QtyOrdered { get; set; }

            [ProtoMember(19)]
            public float QtyRecvd { get; set; }
            [ProtoMember(20)]
            public float ValueRecvd { get; set; }

            [ProtoMember(21)]
            public float TotAmount { get; set; }

            [ProtoMember(22)]
            public string VendorId {get; set;}

            [ProtoMember(23)]
            public string DocId {get; set;}

            [ProtoMember(24)]
            public string DtypeId {get; set;}

            [ProtoMember(25)]
            public string DocDesc {get; set;}

            [ProtoMember(26)]
            public DateTime FPrintedOn { get; set; }

            [ProtoMember(27)]
            public DateTime RqDate { get; set; }

            [ProtoMember(28)]
            public DateTime ScheduledDate { get; set; }

            [ProtoMember(29)]
            public string ScheduleFlag { get; set; }

            [ProtoMember(30)]
            public int PODelay { get; set; }

            [ProtoMember(31)]
            public int OrderTime { get; set; }

            [ProtoMember(32)]
            public int DeliveryTime { get; set; }
        }

        /// <summary>
        /// The detail form of PurchaseOrders, with forty-five fields in a new order. It adds
        /// PropertyDesc, DtypeDesc, VendorName, group, item and pack descriptions, and an order
        /// unit (PoUnit and PoUnitDesc). The shared fields take new numbers, for example PONumber 2
        /// to 7 and DeliveryTime 32 to 45.
        /// </summary>
        [ProtoContract]
        public class PurchaseOrderDetails
        {

            [ProtoMember(1)]
            public string PropertyId { get; set; }

            [ProtoMember(2)]
            public string PropertyDesc { get; set; }

            [ProtoMember(3)]
            public string DocId { get; set; }

            [ProtoMember(4)]
            public string DtypeId { get; set; }

            [ProtoMember(5)]
            public string DocDesc { get; set; }

            [ProtoMember(6)]
            public string DtypeDesc { get; set; }

            [ProtoMember(7)]
            public int PONumber { get; set; }

            [ProtoMember(8)]
            public DateTime PODate { get; set; }

            [ProtoMember(9)]
            public int AmdNumber { get; set; }

            [ProtoMember(10)]
            public string VendorId { get; set; }

            [ProtoMember(11)]
            public string VendorName { get; set; }

            [ProtoMember(12)]
            public DateTime StartDate { get; set; }

            [ProtoMember(13)]
            public DateTime EndDate { get; set; }

            [ProtoMember(14)]
            public string LastApproveStatus { get; set; }

            [ProtoMember(15)]
            public string PendingFlag { get; set; }

            [ProtoMember(16)]
            public string PrintedFlag { get; set; }

            [ProtoMember(17)]
            public string CancelledFlag { get; set; }

            [ProtoMember(18)]
            public DateTime ModifiedOn { get; set; }

            [ProtoMember(19)]
            public DateTime FPrintedOn { get; set; }

            [ProtoMember(20)]
            public string MainGroupCode { get; set; }

            [ProtoMember(21)]
            public string MainGroupDesc { get; set; }

            [ProtoMember(22)]
            public string ItemGroupId { get; set; }

            [ProtoMember(23)]
            public string ItemGroupDesc { get; set; }

            [ProtoMember(24)]
            public string ItemId { get; set; }

            [ProtoMember(25)]
            public int ItemSeqId { get; set; }

            [ProtoMember(26)]
            public string ItemDesc { get; set; }

            [ProtoMember(27)]
            public string PackId { get; set; }

            [ProtoMember(28)]
            public string PackDesc { get; set; }

            [ProtoMember(29)]
            public string PoUnit { get; set; }

            [ProtoMember(30)]
            public string PoUnitDesc { get; set; }

            [ProtoMember(31)]
            public float QtyOrdered { get; set; }

            [ProtoMember(32)]
            public float ItemRate { get; set; }


            [ProtoMember(33)]
            public float POItemAmount { get; set; }

            [ProtoMember(34)]
            public float TotAmount { get; set; }

            [ProtoMember(35)]
            public float QtyRecvd { get; set; }

            [ProtoMember(36)]
            public float ValueRecvd { get; set; }

            [ProtoMember(37)]
            public DateTime LastDateRecvd { get; set; }


            [ProtoMember(38)]
            public float TotalAmount { get; set; }

            [ProtoMember(39)]
            public float FinalAmount{ get; set; }

            [ProtoMember(40)]
            public DateTime RqDate { get; set; }

            [ProtoMember(41)]
            public DateTime ScheduledDate { get; set; }

            [ProtoMember(42)]
            public string ScheduleFlag { get; set; }

            [ProtoMember(43)]
            public int PODelay { get; set; }

            [ProtoMember(44)]
            public int OrderTime { get; set; }

            [ProtoMember(45)]
            public int DeliveryTime { get; set; }
        }

        #endregion

        #region Download Masters

        /// <summary>
        /// A unit lookup held per property, pairing UnitId with UnitDesc. The StockUnit and PoUnit
        /// strings in the other rows sit beside their description columns in the detail types.
        /// </summary>
        [ProtoContract]
        public class UnitMaster
        {
            [ProtoMember(1)]
            public string UnitId { get; set; }

            [ProtoMember(2)]
            public string UnitDesc { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }
        }

        /// <summary>
        /// The smallest item lookup, holding only the ItemSeqId key and its description. It is
        /// carried as field 12 of Inventory and field 5 of InventoryMaster for consumers that need
        /// only item names.
        /// </summary>
        [ProtoContract]
        public class ItemDetails
        {
            [ProtoMember(1)]
            public int ItemSeqId { get; set; }

            [ProtoMember(2)]
            public string ItemDesc { get; set; }
        }

        #endregion
    }
}
