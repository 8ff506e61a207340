/*
 * Declares the protobuf-net message shapes for an accounting data exchange: property and fiscal
 * period lists, and the masters, transaction types, transactions, ledger distributions and
 * settlements of payables, receivables, bank and general ledger. The types hold data only, and
 * their serialization comes entirely from the ProtoContract and ProtoMember attributes, which bind
 * each property to a numeric tag. Four module containers and one combined Accounts container hold
 * lists of these records, with PropertyList at tag 1 and Periods at tag 2 in all five. Because
 * protobuf matches fields by tag and not by name, the tag numbers are the wire contract.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ZalraVia.Models
{
    /// <summary>
    /// Not itself a ProtoContract and has no members; it only groups the nested contracts, so other
    /// code refers to them as AccountsModel.PropertyList, AccountsModel.Accounts and so on.
    /// </summary>
    public class AccountsModel
    {

        /// <summary>
        /// One row per property, carrying its identifiers, currencies, company and ten
        /// ageing-period labels; the same type fills tag 1 of every container below, so a change
        /// here changes all five payloads.
        /// </summary>
        [ProtoContract]
        public class PropertyList
        {
            /// <summary>
            /// ChainPropertyId and PropertyId recur in every record type in this model, but at
            /// different tag numbers per type, so the tags here bind them for PropertyList only.
            /// </summary>
            [ProtoMember(1)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(2)]
            public string ChainId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public string PropertyName { get; set; }

            [ProtoMember(5)]
            public string LocalCurrencyCode { get; set; }

            /// <summary>
            /// The property name is used as it stands; renaming it changes nothing on the wire,
            /// because protobuf-net matches by tag 6, but any code naming the property must change
            /// with it.
            /// </summary>
            [ProtoMember(6)]
            public string ReportingCurrenCycode { get; set; }


            /// <summary>
            /// A float is written as a 32-bit fixed-width protobuf field; changing this or any
            /// other amount field to double or decimal changes its encoding, so payloads written
            /// with the old type no longer read back the same value.
            /// </summary>
            [ProtoMember(7)]
            public float ReportingExchangeRate { get; set; }


            [ProtoMember(8)]
            public string CompanyId { get; set; }

            [ProtoMember(9)]
            public string CompanyName { get; set; }

            /// <summary>
            /// The receivables ageing labels take tags 10 to 14 and are strings, so whatever they
            /// hold passes through unparsed; a sixth label could not take tag 15, which already
            /// belongs to APAgeingPeriod1, and would need tag 20 or higher.
            /// </summary>
            [ProtoMember(10)]
            public string ARAgeingPeriod1 { get; set; }

            [ProtoMember(11)]
            public string ARAgeingPeriod2 { get; set; }

            [ProtoMember(12)]
            public string ARAgeingPeriod3 { get; set; }

            [ProtoMember(13)]
            public string ARAgeingPeriod4 { get; set; }

            [ProtoMember(14)]
            public string ARAgeingPeriod5 { get; set; }

            /// <summary>
            /// The payables labels follow at tags 15 to 19, one slot per receivables label above,
            /// with the same string type.
            /// </summary>
            [ProtoMember(15)]
            public string APAgeingPeriod1 { get; set; }

            [ProtoMember(16)]
            public string APAgeingPeriod2 { get; set; }

            [ProtoMember(17)]
            public string APAgeingPeriod3 { get; set; }

            [ProtoMember(18)]
            public string APAgeingPeriod4 { get; set; }

            [ProtoMember(19)]
            public string APAgeingPeriod5 { get; set; }

        }

        /// <summary>
        /// Fiscal calendar rows; PropertyYearPeriodNo, YearSeqNo and PeriodSeqNo also appear on the
        /// AP, AR, GL and bank transactions, both GL distributions and GLBudget, which repeats this
        /// type's first nine tags exactly.
        /// </summary>
        [ProtoContract]
        public class Periods
        {
            [ProtoMember(1)]
            public string PropertyYearPeriodNo { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            /// <summary>
            /// Under protobuf-net's default settings an int of 0 is left off the wire and an absent
            /// int reads back as 0, so a period numbered 0 and a missing number cannot be told
            /// apart after a round trip.
            /// </summary>
            [ProtoMember(4)]
            public int YearSeqNo { get; set; }

            [ProtoMember(5)]
            public int PeriodSeqNo { get; set; }

            [ProtoMember(6)]
            public int StartYear { get; set; }

            [ProtoMember(7)]
            public int EndYear { get; set; }

            /// <summary>
            /// DateTime is not nullable here, so a period row that never had a date set carries
            /// DateTime.MinValue; consumers comparing dates need to expect that value rather than
            /// null.
            /// </summary>
            [ProtoMember(8)]
            public DateTime PeriodStartDate { get; set; }

            [ProtoMember(9)]
            public DateTime PeriodEndDate { get; set; }
        }


        /// <summary>
        /// One payables account: three account identifiers, address and contact fields, credit
        /// terms, GST registration, a dispute count and two balances. ARMaster has the same name
        /// and type at every tag from 1 to 32 and only renames tag 33, so bytes written from either
        /// decode as the other with no field lost.
        /// </summary>
        [ProtoContract]
        public class APMaster
        {
            /// <summary>
            /// ChainAccountId, PropertyAccountId and AccountId appear again on APTransaction,
            /// APInvoice, APGLDistribution and Settle; nothing in these types checks that a
            /// transaction's values match an existing master row.
            /// </summary>
            [ProtoMember(1)]
            public string ChainAccountId { get; set; }

            [ProtoMember(2)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(3)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(4)]
            public string PropertyId { get; set; }

            [ProtoMember(5)]
            public string AccountType { get; set; }

            [ProtoMember(6)]
            public string AccountTypeName { get; set; }

            [ProtoMember(7)]
            public string AccountId { get; set; }

            [ProtoMember(8)]
            public string AccountName { get; set; }

            [ProtoMember(9)]
            public string Address1 { get; set; }

            [ProtoMember(10)]
            public string Address2 { get; set; }

            [ProtoMember(11)]
            public string Address3 { get; set; }

            [ProtoMember(12)]
            public string City { get; set; }

            [ProtoMember(13)]
            public string Zip { get; set; }

            [ProtoMember(14)]
            public string State { get; set; }

            [ProtoMember(15)]
            public string Country { get; set; }

            [ProtoMember(16)]
            public string CityCode { get; set; }

            [ProtoMember(17)]
            public string StateCode { get; set; }

            [ProtoMember(18)]
            public string CountryCode { get; set; }

            [ProtoMember(19)]
            public string ContactName { get; set; }

            [ProtoMember(20)]
            public string ContactNo1 { get; set; }

            [ProtoMember(21)]
            public string ContactNo2 { get; set; }

            [ProtoMember(22)]
            public string Email { get; set; }


            /// <summary>
            /// CreditLimit is a float and CreditDays an int; no code here applies either to
            /// transactions or invoice dates, so they are values passed through as filled.
            /// </summary>
            [ProtoMember(23)]
            public float CreditLimit { get; set; }


            [ProtoMember(24)]
            public int CreditDays { get; set; }

            [ProtoMember(25)]
            public string GSTRegisterFlag { get; set; }

            [ProtoMember(26)]
            public string GSTRegistrationNo { get; set; }

            [ProtoMember(27)]
            public string GSTStateCode { get; set; }


            /// <summary>
            /// Stored as supplied; nothing in this model counts the DisputeFlag values on
            /// transactions to produce it.
            /// </summary>
            [ProtoMember(28)]
            public int DisputedCount { get; set; }

            [ProtoMember(29)]
            public string CurrencyCode { get; set; }


            /// <summary>
            /// ForexBalanceAmount and BalanceAmount are separate fields with no conversion between
            /// them in this code, so the producer must fill both; a zero in either is omitted on
            /// the wire and reads back as 0.
            /// </summary>
            [ProtoMember(30)]
            public float ForexBalanceAmount { get; set; }


            [ProtoMember(31)]
            public float BalanceAmount { get; set; }

            [ProtoMember(32)]
            public string SalesAgentName { get; set; }

            /// <summary>
            /// Tag 33 is the one place the payables and receivables masters differ, and only by
            /// property name: ARMaster puts ARRegion at the same tag with the same string type.
            /// </summary>
            [ProtoMember(33)]
            public string APRegion { get; set; }



        }

        /// <summary>
        /// One payables transaction with its period, currency, amounts and flags. Tags 1 to 22
        /// match ARTransaction in name and type; from tag 23 they part, since AP's tag 23 is the
        /// string GSTApplicableFlag and AR's is the int CoveringInvoiceNo, so the two are not
        /// interchangeable on the wire.
        /// </summary>
        [ProtoContract]
        public class APTransaction
        {
            /// <summary>
            /// The transaction carries both a string PropertyTransactionSeqNo and an int
            /// TransactionSeqNo, and APInvoice, APGLDistribution and Settle carry the same pair at
            /// their own tags.
            /// </summary>
            [ProtoMember(1)]
            public string PropertyTransactionSeqNo { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public int TransactionSeqNo { get; set; }

            [ProtoMember(5)]
            public string ChainAccountId { get; set; }

            [ProtoMember(6)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(7)]
            public string AccountId { get; set; }

            [ProtoMember(8)]
            public DateTime TransactionDate { get; set; }

            /// <summary>
            /// PropertyTransactionType, TransactionType and TransactionTypeName repeat tags 1, 4
            /// and 5 of APTransactionType; TransactionTypeName is a stored copy here, so renaming a
            /// type in APTransactionType does not change rows already written.
            /// </summary>
            [ProtoMember(9)]
            public string PropertyTransactionType { get; set; }

            [ProtoMember(10)]
            public string TransactionType { get; set; }

            [ProtoMember(11)]
            public string TransactionTypeName { get; set; }

            [ProtoMember(12)]
            public string DocumentNo { get; set; }

            [ProtoMember(13)]
            public string PropertyYearPeriodNo { get; set; }

            [ProtoMember(14)]
            public int YearSeqNo { get; set; }

            [ProtoMember(15)]
            public int PeriodSeqNo { get; set; }

            [ProtoMember(16)]
            public string Particulars { get; set; }

            [ProtoMember(17)]
            public string CurrencyCode { get; set; }


            /// <summary>
            /// ExchangeRate sits beside two amount pairs, but no code here multiplies or checks
            /// them against each other; any relation between the rate and the amounts holds only if
            /// the producer keeps it.
            /// </summary>
            [ProtoMember(18)]
            public float ExchangeRate { get; set; }


            [ProtoMember(19)]
            public float ForexAmount { get; set; }


            /// <summary>
            /// The OS amounts are fields of their own next to ForexAmount and Amount, and nothing
            /// in this type derives or bounds them from those totals.
            /// </summary>
            [ProtoMember(20)]
            public float ForexAmountOS { get; set; }


            [ProtoMember(21)]
            public float Amount { get; set; }


            [ProtoMember(22)]
            public float AmountOS { get; set; }

            [ProtoMember(23)]
            public string GSTApplicableFlag { get; set; }

            /// <summary>
            /// The flag fields here and on the other records are plain strings, not enums, so any
            /// text is accepted and carried as is.
            /// </summary>
            [ProtoMember(24)]
            public string DisputeFlag { get; set; }

            [ProtoMember(25)]
            public string RCMFlag { get; set; }

            [ProtoMember(26)]
            public string TransactionCategory { get; set; }

            [ProtoMember(27)]
            public string PaymentInvoiceFlag { get; set; }

            /// <summary>
            /// Like every DateTime in this model it is non-nullable, so an unset settlement date
            /// reads as DateTime.MinValue.
            /// </summary>
            [ProtoMember(28)]
            public DateTime AverageSettlementDate { get; set; }

        }

        /// <summary>
        /// Lookup rows for payables transaction types. Tags 1 to 6 have the same names and types in
        /// all four transaction-type contracts; at tag 7 this one has GSTFlag while
        /// ARTransactionType has AdvanceFlag and moves GSTFlag to 8, so decoding one as the other
        /// would put each later flag in the wrong property.
        /// </summary>
        [ProtoContract]
        public class APTransactionType
        {
            [ProtoMember(1)]
            public string PropertyTransactionType { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public string TransactionType { get; set; }

            [ProtoMember(5)]
            public string TransactionTypeName { get; set; }

            [ProtoMember(6)]
            public string Category { get; set; }

            [ProtoMember(7)]
            public string GSTFlag { get; set; }

            [ProtoMember(8)]
            public string DeleteFlag { get; set; }

            /// <summary>
            /// LinkToBank and BankTransactionType are strings; the bank type is stored by value
            /// here, with no reference to a BankTransactionType row checked.
            /// </summary>
            [ProtoMember(9)]
            public string LinkToBank { get; set; }

            [ProtoMember(10)]
            public string BankTransactionType { get; set; }

        }

        /// <summary>
        /// Invoice rows under a payables transaction: the transaction pair PropertyTransactionSeqNo
        /// and TransactionSeqNo is followed by the invoice's own pair PropertyInvoiceSeqNo and
        /// InvoiceSeqNo, so one transaction can be shared by several invoice rows.
        /// </summary>
        [ProtoContract]
        public class APInvoice
        {
            [ProtoMember(1)]
            public string PropertyTransactionSeqNo { get; set; }

            [ProtoMember(2)]
            public string PropertyInvoiceSeqNo { get; set; }

            [ProtoMember(3)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(4)]
            public string PropertyId { get; set; }

            [ProtoMember(5)]
            public int TransactionSeqNo { get; set; }

            [ProtoMember(6)]
            public int InvoiceSeqNo { get; set; }

            [ProtoMember(7)]
            public string ChainAccountId { get; set; }

            [ProtoMember(8)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(9)]
            public string AccountId { get; set; }

            [ProtoMember(10)]
            public DateTime TransactionDate { get; set; }

            [ProtoMember(11)]
            public string DocumentNo { get; set; }

            [ProtoMember(12)]
            public DateTime InvoiceDate { get; set; }

            [ProtoMember(13)]
            public string InvoiceNo { get; set; }

            /// <summary>
            /// CreditUpto is stored as given; nothing here computes it from InvoiceDate and the
            /// master's CreditDays.
            /// </summary>
            [ProtoMember(14)]
            public DateTime CreditUpto { get; set; }

            [ProtoMember(15)]
            public string FormCode { get; set; }

            [ProtoMember(16)]
            public string PropertyYearPeriodNo { get; set; }

            [ProtoMember(17)]
            public int YearSeqNo { get; set; }

            [ProtoMember(18)]
            public int PeriodSeqNo { get; set; }

            [ProtoMember(19)]
            public string CurrencyCode { get; set; }


            /// <summary>
            /// Six amounts in forex and base pairs: invoice, passed and OS. No code relates them,
            /// so for example an invoice of 100 with 60 passed does not make the OS amount 40
            /// unless the producer writes 40.
            /// </summary>
            [ProtoMember(20)]
            public float ForexInvoiceAmount { get; set; }


            [ProtoMember(21)]
            public float InvoiceAmount { get; set; }


            [ProtoMember(22)]
            public float ForexInvoicePassedAmount { get; set; }


            [ProtoMember(23)]
            public float InvoicePassedAmount { get; set; }


            [ProtoMember(24)]
            public float ForexInvoiceAmountOS { get; set; }


            [ProtoMember(25)]
            public float InvoiceAmountOS { get; set; }


        }
        /// <summary>
        /// GL posting lines for payables transactions. Tags 1 to 28 match ARGLDistribution in name
        /// and type and tag 29 exists only here, so AR bytes decode into this type with
        /// PaymentInvoiceFlag left null, and this type read as ARGLDistribution has tag 29 skipped
        /// as an unknown field.
        /// </summary>
        [ProtoContract]
        public class APGLDistribution
        {

            [ProtoMember(1)]
            public string PropertyTransactionSeqNo { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public int TransactionSeqNo { get; set; }

            [ProtoMember(5)]
            public string ChainAccountId { get; set; }

            [ProtoMember(6)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(7)]
            public string AccountId { get; set; }

            /// <summary>
            /// Three separate dates are kept: TransactionDate here, GLDate at tag 15 and
            /// GLTransactionDate at tag 26, and none is derived from another in this code.
            /// </summary>
            [ProtoMember(8)]
            public DateTime TransactionDate { get; set; }

            [ProtoMember(9)]
            public string TransactionType { get; set; }

            [ProtoMember(10)]
            public string TransactionTypeName { get; set; }

            [ProtoMember(11)]
            public string DocumentNo { get; set; }

            [ProtoMember(12)]
            public string PropertyYearPeriodNo { get; set; }

            [ProtoMember(13)]
            public int YearSeqNo { get; set; }

            [ProtoMember(14)]
            public int PeriodSeqNo { get; set; }

            [ProtoMember(15)]
            public DateTime GLDate { get; set; }

            /// <summary>
            /// GLAccount and GLAccountName match GLMaster's tags 19 and 20 by name only; the name
            /// is a stored copy, and no lookup against GLMaster takes place here.
            /// </summary>
            [ProtoMember(16)]
            public string GLAccount { get; set; }

            [ProtoMember(17)]
            public string GLAccountName { get; set; }

            [ProtoMember(18)]
            public string SubLedgerAccountNo { get; set; }

            [ProtoMember(19)]
            public string SubLedgerAccountName { get; set; }

            [ProtoMember(20)]
            public string Particulars { get; set; }

            [ProtoMember(21)]
            public string CurrencyCode { get; set; }


            /// <summary>
            /// Unlike the transaction, a distribution line has one forex amount and one base amount
            /// and no exchange rate, so the rate used must be taken from the related APTransaction.
            /// </summary>
            [ProtoMember(22)]
            public float ForexAmount { get; set; }


            [ProtoMember(23)]
            public float Amount { get; set; }

            [ProtoMember(24)]
            public string GLTransactionType { get; set; }

            [ProtoMember(25)]
            public string GLDocumentNo { get; set; }

            [ProtoMember(26)]
            public DateTime GLTransactionDate { get; set; }

            /// <summary>
            /// TransferToGLFlag and SystemOrManual are strings carried through unchecked, as with
            /// the other flags in this model.
            /// </summary>
            [ProtoMember(27)]
            public string TransferToGLFlag { get; set; }

            [ProtoMember(28)]
            public string SystemOrManual { get; set; }

            [ProtoMember(29)]
            public string PaymentInvoiceFlag { get; set; }

        }

        /// <summary>
        /// Pairs a transaction with the transaction that settles it. The same type fills APSettle
        /// and ARSettle in the module containers and tags 8 and 13 of Accounts, so adding or
        /// renumbering a member here changes both the payables and receivables payloads.
        /// </summary>
        [ProtoContract]
        public class Settle
        {
            [ProtoMember(1)]
            public string PropertyTransactionSeqNo { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public int TransactionSeqNo { get; set; }

            [ProtoMember(5)]
            public string ChainAccountId { get; set; }

            [ProtoMember(6)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(7)]
            public string AccountId { get; set; }

            [ProtoMember(8)]
            public DateTime TransactionDate { get; set; }

            /// <summary>
            /// The settling side has its own string and int sequence numbers and date, mirroring
            /// the PropertyTransactionSeqNo, TransactionSeqNo and TransactionDate of tags 1, 4 and
            /// 8.
            /// </summary>
            [ProtoMember(9)]
            public string PropertySettleTransactionSeqNo { get; set; }

            [ProtoMember(10)]
            public int SettleTransactionSeqNo { get; set; }

            [ProtoMember(11)]
            public DateTime SettleTransactionDate { get; set; }

            [ProtoMember(12)]
            public string CurrencyCode { get; set; }


            /// <summary>
            /// One forex amount and one base amount per settlement row; several rows can name the
            /// same transaction, and no code here sums them against the transaction's amounts.
            /// </summary>
            [ProtoMember(13)]
            public float ForexAmount { get; set; }


            [ProtoMember(14)]
            public float Amount { get; set; }

            /// <summary>
            /// SettleDateOn is a second date next to SettleTransactionDate at tag 11; neither is
            /// computed from the other here.
            /// </summary>
            [ProtoMember(15)]
            public DateTime SettleDateOn { get; set; }
        }

        /// <summary>
        /// One receivables account, laid out tag for tag like APMaster, which lets a producer reuse
        /// the same mapping for both masters as long as tag 33 is handled by name.
        /// </summary>
        [ProtoContract]
        public class ARMaster
        {
            [ProtoMember(1)]
            public string ChainAccountId { get; set; }

            [ProtoMember(2)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(3)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(4)]
            public string PropertyId { get; set; }

            [ProtoMember(5)]
            public string AccountType { get; set; }

            [ProtoMember(6)]
            public string AccountTypeName { get; set; }

            [ProtoMember(7)]
            public string AccountId { get; set; }

            [ProtoMember(8)]
            public string AccountName { get; set; }

            [ProtoMember(9)]
            public string Address1 { get; set; }

            [ProtoMember(10)]
            public string Address2 { get; set; }

            [ProtoMember(11)]
            public string Address3 { get; set; }

            [ProtoMember(12)]
            public string City { get; set; }

            [ProtoMember(13)]
            public string Zip { get; set; }

            [ProtoMember(14)]
            public string State { get; set; }

            [ProtoMember(15)]
            public string Country { get; set; }

            [ProtoMember(16)]
            public string CityCode { get; set; }

            [ProtoMember(17)]
            public string StateCode { get; set; }

            [ProtoMember(18)]
            public string CountryCode { get; set; }

            [ProtoMember(19)]
            public string ContactName { get; set; }

            [ProtoMember(20)]
            public string ContactNo1 { get; set; }

            [ProtoMember(21)]
            public string ContactNo2 { get; set; }

            [ProtoMember(22)]
            public string Email { get; set; }


            [ProtoMember(23)]
            public float CreditLimit { get; set; }


            [ProtoMember(24)]
            public int CreditDays { get; set; }

            [ProtoMember(25)]
            public string GSTRegisterFlag { get; set; }

            [ProtoMember(26)]
            public string GSTRegistrationNo { get; set; }

            [ProtoMember(27)]
            public string GSTStateCode { get; set; }


            [ProtoMember(28)]
            public int DisputedCount { get; set; }

            [ProtoMember(29)]
            public string CurrencyCode { get; set; }


            [ProtoMember(30)]
            public float ForexBalanceAmount { get; set; }


            [ProtoMember(31)]
            public float BalanceAmount { get; set; }

            [ProtoMember(32)]
            public string SalesAgentName { get; set; }

            /// <summary>
            /// Tag 33 is the region field in both masters; keeping the tag the same is what keeps
            /// the two masters wire-compatible.
            /// </summary>
            [ProtoMember(33)]
            public string ARRegion { get; set; }



        }

        /// <summary>
        /// One receivables transaction. Tags 1 to 22 mirror APTransaction, and tags 23 to 38 add
        /// covering-invoice, commission, GST invoice, reference-invoice, service, adjustment,
        /// dispute, usage, category, payment-invoice and settlement-date fields that the payables
        /// side does not have, apart from the flags it keeps at its own tags.
        /// </summary>
        [ProtoContract]
        public class ARTransaction
        {
            [ProtoMember(1)]
            public string PropertyTransactionSeqNo { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public int TransactionSeqNo { get; set; }

            [ProtoMember(5)]
            public string ChainAccountId { get; set; }

            [ProtoMember(6)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(7)]
            public string AccountId { get; set; }

            [ProtoMember(8)]
            public DateTime TransactionDate { get; set; }

            [ProtoMember(9)]
            public string PropertyTransactionType { get; set; }

            [ProtoMember(10)]
            public string TransactionType { get; set; }

            [ProtoMember(11)]
            public string TransactionTypeName { get; set; }

            [ProtoMember(12)]
            public string DocumentNo { get; set; }

            [ProtoMember(13)]
            public string PropertyYearPeriodNo { get; set; }

            [ProtoMember(14)]
            public int YearSeqNo { get; set; }

            [ProtoMember(15)]
            public int PeriodSeqNo { get; set; }

            [ProtoMember(16)]
            public string Particulars { get; set; }

            [ProtoMember(17)]
            public string CurrencyCode { get; set; }


            [ProtoMember(18)]
            public float ExchangeRate { get; set; }


            [ProtoMember(19)]
            public float ForexAmount { get; set; }


            [ProtoMember(20)]
            public float ForexAmountOS { get; set; }


            [ProtoMember(21)]
            public float Amount { get; set; }


            [ProtoMember(22)]
            public float AmountOS { get; set; }

            /// <summary>
            /// CoveringInvoiceNo is an int, while DocumentNo, GSTInvoiceNo and RefGSTInvoiceNo are
            /// strings; a 0 here is omitted on the wire and reads back as 0, same as no covering
            /// invoice number at all.
            /// </summary>
            [ProtoMember(23)]
            public int CoveringInvoiceNo { get; set; }

            [ProtoMember(24)]
            public DateTime CoveringInvoiceDate { get; set; }


            /// <summary>
            /// The property name is used as it stands; tag 25 is what binds it on the wire.
            /// </summary>
            [ProtoMember(25)]
            public float ComissionAmount { get; set; }

            [ProtoMember(26)]
            public string GSTInvoiceNo { get; set; }

            /// <summary>
            /// GSTInvoiceDate and RefGSTInvoiceDate are non-nullable, so a transaction without a
            /// GST invoice still carries DateTime.MinValue in both.
            /// </summary>
            [ProtoMember(27)]
            public DateTime GSTInvoiceDate { get; set; }

            [ProtoMember(28)]
            public string HSNSACCode { get; set; }

            [ProtoMember(29)]
            public string GSTApplicableFlag { get; set; }

            [ProtoMember(30)]
            public string RefGSTInvoiceNo { get; set; }

            [ProtoMember(31)]
            public DateTime RefGSTInvoiceDate { get; set; }

            [ProtoMember(32)]
            public string PlaceofService { get; set; }

            [ProtoMember(33)]
            public string AdjustmentReason { get; set; }

            [ProtoMember(34)]
            public string DisputeFlag { get; set; }

            [ProtoMember(35)]
            public string UsageMemberFlag { get; set; }

            [ProtoMember(36)]
            public string TransactionCategory { get; set; }

            [ProtoMember(37)]
            public string PaymentInvoiceFlag { get; set; }

            [ProtoMember(38)]
            public DateTime AverageSettlementDate { get; set; }

        }

        /// <summary>
        /// Lookup rows for receivables transaction types; tags 1 to 6 match the other
        /// transaction-type contracts, and AdvanceFlag at tag 7 pushes GSTFlag, DeleteFlag,
        /// LinkToBank and BankTransactionType one tag later than in APTransactionType.
        /// </summary>
        [ProtoContract]
        public class ARTransactionType
        {
            [ProtoMember(1)]
            public string PropertyTransactionType { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public string TransactionType { get; set; }

            [ProtoMember(5)]
            public string TransactionTypeName { get; set; }

            [ProtoMember(6)]
            public string Category { get; set; }

            /// <summary>
            /// AdvanceFlag exists only on the receivables type; APTransactionType has no
            /// counterpart.
            /// </summary>
            [ProtoMember(7)]
            public string AdvanceFlag { get; set; }

            [ProtoMember(8)]
            public string GSTFlag { get; set; }

            [ProtoMember(9)]
            public string DeleteFlag { get; set; }

            [ProtoMember(10)]
            public string LinkToBank { get; set; }

            [ProtoMember(11)]
            public string BankTransactionType { get; set; }

        }

        /// <summary>
        /// GL posting lines for receivables transactions, with the same 28 tags as APGLDistribution
        /// and no tag 29.
        /// </summary>
        [ProtoContract]
        public class ARGLDistribution
        {
            [ProtoMember(1)]
            public string PropertyTransactionSeqNo { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public int TransactionSeqNo { get; set; }

            [ProtoMember(5)]
            public string ChainAccountId { get; set; }

            [ProtoMember(6)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(7)]
            public string AccountId { get; set; }

            [ProtoMember(8)]
            public DateTime TransactionDate { get; set; }

            [ProtoMember(9)]
            public string TransactionType { get; set; }

            [ProtoMember(10)]
            public string TransactionTypeName { get; set; }

            [ProtoMember(11)]
            public string DocumentNo { get; set; }

            [ProtoMember(12)]
            public string PropertyYearPeriodNo { get; set; }

            [ProtoMember(13)]
            public int YearSeqNo { get; set; }

            [ProtoMember(14)]
            public int PeriodSeqNo { get; set; }

            [ProtoMember(15)]
            public DateTime GLDate { get; set; }

            [ProtoMember(16)]
            public string GLAccount { get; set; }

            [ProtoMember(17)]
            public string GLAccountName { get; set; }

            [ProtoMember(18)]
            public string SubLedgerAccountNo { get; set; }

            [ProtoMember(19)]
            public string SubLedgerAccountName { get; set; }

            [ProtoMember(20)]
            public string Particulars { get; set; }

            [ProtoMember(21)]
            public string CurrencyCode { get; set; }


            [ProtoMember(22)]
            public float ForexAmount { get; set; }


            [ProtoMember(23)]
            public float Amount { get; set; }

            [ProtoMember(24)]
            public string GLTransactionType { get; set; }

            [ProtoMember(25)]
            public string GLDocumentNo { get; set; }

            [ProtoMember(26)]
            public DateTime GLTransactionDate { get; set; }

            [ProtoMember(27)]
            public string TransferToGLFlag { get; set; }

            [ProtoMember(28)]
            public string SystemOrManual { get; set; }

        }


        /// <summary>
        /// One chart-of-accounts row: category, group, code and subcode, department hierarchy, GL
        /// account, a set of posting flags and separate debit and credit totals.
        /// </summary>
        [ProtoContract]
        public class GLMaster
        {
            [ProtoMember(1)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public string AccountCategoryFlag { get; set; }

            [ProtoMember(5)]
            public string AccountCategory { get; set; }

            [ProtoMember(6)]
            public string AccountGroupId { get; set; }

            [ProtoMember(7)]
            public string AccountGroupName { get; set; }

            /// <summary>
            /// The group, main-department and department print sequences are ints, while
            /// AccountPrintSeq at tag 12 is a string, so ordering by it compares text: "10" sorts
            /// before "9".
            /// </summary>
            [ProtoMember(8)]
            public int AccountGroupPrintSeq { get; set; }

            [ProtoMember(9)]
            public string AccountCode { get; set; }

            [ProtoMember(10)]
            public string AccountSubCode { get; set; }

            [ProtoMember(11)]
            public string AccountName { get; set; }

            /// <summary>
            /// Kept as a string; converting it to int changes the wire type of tag 12, so payloads
            /// already written would no longer read into it.
            /// </summary>
            [ProtoMember(12)]
            public string AccountPrintSeq { get; set; }

            [ProtoMember(13)]
            public string MainDepartmentCode { get; set; }

            [ProtoMember(14)]
            public string MainDepartmentName { get; set; }

            [ProtoMember(15)]
            public int MainDepartmentPrintSeq { get; set; }

            [ProtoMember(16)]
            public string DepartmentCode { get; set; }

            [ProtoMember(17)]
            public string DepartmentName { get; set; }

            [ProtoMember(18)]
            public int DepartmentPrintSeq { get; set; }

            [ProtoMember(19)]
            public string GLAccount { get; set; }

            [ProtoMember(20)]
            public string GLAccountName { get; set; }

            /// <summary>
            /// AccessModuleId and the flags that follow are strings passed through as filled; no
            /// code in this model enforces them on postings.
            /// </summary>
            [ProtoMember(21)]
            public string AccessModuleId { get; set; }

            [ProtoMember(22)]
            public string GSTFlag { get; set; }

            [ProtoMember(23)]
            public string DepartmentRequired { get; set; }

            [ProtoMember(24)]
            public string PrepaidFlag { get; set; }

            [ProtoMember(25)]
            public string RestrictPosting { get; set; }

            /// <summary>
            /// The property name is used as it stands; tag 26 binds it on the wire.
            /// </summary>
            [ProtoMember(26)]
            public string AlocateExpense { get; set; }

            [ProtoMember(27)]
            public string SubLedgerFlag { get; set; }

            [ProtoMember(28)]
            public string FreezeFlag { get; set; }


            /// <summary>
            /// Debit and credit are separate floats with no net balance field; a reader wanting the
            /// balance must compute it, for example 500 debit and 200 credit giving 300.
            /// </summary>
            [ProtoMember(29)]
            public float DebitAmount { get; set; }


            [ProtoMember(30)]
            public float CreditAmount { get; set; }



        }


        /// <summary>
        /// Budget rows per period and account. Tags 1 to 9 copy Periods exactly, so each row
        /// carries its own period data instead of a reference; tags 10 to 21 add the budget,
        /// account and four amount fields.
        /// </summary>
        [ProtoContract]
        public class GLBudget
        {
            [ProtoMember(1)]
            public string PropertyYearPeriodNo { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public int YearSeqNo { get; set; }

            [ProtoMember(5)]
            public int PeriodSeqNo { get; set; }

            [ProtoMember(6)]
            public int StartYear { get; set; }

            [ProtoMember(7)]
            public int EndYear { get; set; }

            [ProtoMember(8)]
            public DateTime PeriodStartDate { get; set; }

            [ProtoMember(9)]
            public DateTime PeriodEndDate { get; set; }

            /// <summary>
            /// BudgetNo, BudgetFlag and BudgetType identify the budget a row belongs to; nothing
            /// here stops two rows from sharing all three with the same account and period.
            /// </summary>
            [ProtoMember(10)]
            public int BudgetNo { get; set; }

            [ProtoMember(11)]
            public string BudgetFlag { get; set; }

            [ProtoMember(12)]
            public string BudgetType { get; set; }

            [ProtoMember(13)]
            public string AccountCategoryFlag { get; set; }

            [ProtoMember(14)]
            public string AccountCategory { get; set; }

            [ProtoMember(15)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(16)]
            public string GLAccount { get; set; }

            [ProtoMember(17)]
            public string GLAccountName { get; set; }

            /// <summary>
            /// Amount, BudgetAmount, TargetAmount and ForecastAmount are four unrelated floats in
            /// this code; none is computed from the others.
            /// </summary>
            [ProtoMember(18)]
            public float Amount { get; set; }

            [ProtoMember(19)]
            public float BudgetAmount { get; set; }

            [ProtoMember(20)]
            public float TargetAmount { get; set; }

            [ProtoMember(21)]
            public float ForecastAmount { get; set; }


        }


        /// <summary>
        /// One GL journal line. Its key is named PropertySequenceNo, not PropertyTransactionSeqNo
        /// as on the other transaction types, and it has a single Amount with no currency code or
        /// forex pair.
        /// </summary>
        [ProtoContract]
        public class GLTransaction
        {
            [ProtoMember(1)]
            public string PropertySequenceNo { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public int TransactionSeqNo { get; set; }

            [ProtoMember(5)]
            public DateTime TransactionDate { get; set; }

            [ProtoMember(6)]
            public string PropertyTransactionType { get; set; }

            [ProtoMember(7)]
            public string TransactionType { get; set; }

            /// <summary>
            /// Here the type's label is TransactionTypeDesc, while GLTransactionType names the same
            /// kind of value TransactionTypeName at its tag 5.
            /// </summary>
            [ProtoMember(8)]
            public string TransactionTypeDesc { get; set; }

            [ProtoMember(9)]
            public string DocumentNo { get; set; }

            [ProtoMember(10)]
            public string PropertyYearPeriodNo { get; set; }

            [ProtoMember(11)]
            public int YearSeqNo { get; set; }

            [ProtoMember(12)]
            public int PeriodSeqNo { get; set; }

            [ProtoMember(13)]
            public string Remarks { get; set; }

            [ProtoMember(14)]
            public string Particulars { get; set; }

            [ProtoMember(15)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(16)]
            public string GLAccount { get; set; }

            [ProtoMember(17)]
            public string GLAccountName { get; set; }

            [ProtoMember(18)]
            public string SubLedgerAccountNo { get; set; }

            [ProtoMember(19)]
            public string SubLedgerAccountName { get; set; }


            [ProtoMember(20)]
            public float Amount { get; set; }

            [ProtoMember(21)]
            public string OutletId { get; set; }

            /// <summary>
            /// AccountSourceId and SourceTransactionSeqNo point at a transaction in another module;
            /// they are stored values with no lookup or check here.
            /// </summary>
            [ProtoMember(22)]
            public string AccountSourceId { get; set; }

            [ProtoMember(23)]
            public int SourceTransactionSeqNo { get; set; }

            /// <summary>
            /// The bank and reference-document fields from tag 24 to 33 are set only by the
            /// producer; RefChequeDate is non-nullable, so lines without a cheque carry
            /// DateTime.MinValue.
            /// </summary>
            [ProtoMember(24)]
            public string BankReferenceFlag { get; set; }

            [ProtoMember(25)]
            public string RefDocumentCode { get; set; }

            [ProtoMember(26)]
            public string RefDocumentNo { get; set; }

            [ProtoMember(27)]
            public string RefDocumentName { get; set; }

            [ProtoMember(28)]
            public string RefDocumentType { get; set; }

            [ProtoMember(29)]
            public string BankTransactionType { get; set; }

            [ProtoMember(30)]
            public string BankId { get; set; }

            [ProtoMember(31)]
            public string BankName { get; set; }

            [ProtoMember(32)]
            public DateTime RefChequeDate { get; set; }

            [ProtoMember(33)]
            public string RefChequeNo { get; set; }


        }

        /// <summary>
        /// The smallest transaction-type contract: its six tags are the shared first six of the AP,
        /// AR and bank transaction-type contracts, so any of those decodes as this type with the
        /// later tags skipped.
        /// </summary>
        [ProtoContract]
        public class GLTransactionType
        {
            [ProtoMember(1)]
            public string PropertyTransactionType { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public string TransactionType { get; set; }

            [ProtoMember(5)]
            public string TransactionTypeName { get; set; }

            [ProtoMember(6)]
            public string Category { get; set; }

        }
        /// <summary>
        /// One bank transaction with cheque details, amounts in three currencies and the account it
        /// relates to. Here TransactionType is tag 6 and PropertyTransactionType tag 7, the reverse
        /// of GLTransaction, so mappings between the two must follow names, not tag order.
        /// </summary>
        [ProtoContract]
        public class BankTransaction
        {
            [ProtoMember(1)]
            public string PropertyTransactionSeqNo { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public int TransactionSeqNo { get; set; }

            [ProtoMember(5)]
            public DateTime TransactionDate { get; set; }

            [ProtoMember(6)]
            public string TransactionType { get; set; }

            [ProtoMember(7)]
            public string PropertyTransactionType { get; set; }

            [ProtoMember(8)]
            public string TransactionTypeDesc { get; set; }

            [ProtoMember(9)]
            public string DocumentNo { get; set; }

            [ProtoMember(10)]
            public string PropertyYearPeriodNo { get; set; }

            [ProtoMember(11)]
            public int YearSeqNo { get; set; }

            [ProtoMember(12)]
            public int PeriodSeqNo { get; set; }

            [ProtoMember(13)]
            public string PropertyBankId { get; set; }

            [ProtoMember(14)]
            public string BankId { get; set; }

            /// <summary>
            /// ChequeNo is an int, so a transaction without a cheque and a cheque numbered 0 both
            /// read back as 0.
            /// </summary>
            [ProtoMember(15)]
            public int ChequeNo { get; set; }

            [ProtoMember(16)]
            public DateTime ChequeDate { get; set; }

            [ProtoMember(17)]
            public string ChequeName { get; set; }

            [ProtoMember(18)]
            public string IssueDepositeBankName { get; set; }

            [ProtoMember(19)]
            public string CityCode { get; set; }


            /// <summary>
            /// ChequeAmount and ForexChequeAmount, BankCurrencyCode with BankForexAmount, and
            /// AccountCurrencyCode with AccountForexAmount give the same movement in up to three
            /// currencies; no conversion between them happens here.
            /// </summary>
            [ProtoMember(20)]
            public float ChequeAmount { get; set; }


            [ProtoMember(21)]
            public float ForexChequeAmount { get; set; }

            [ProtoMember(22)]
            public string BankCurrencyCode { get; set; }


            [ProtoMember(23)]
            public float BankForexAmount { get; set; }

            [ProtoMember(24)]
            public string AccountSourceId { get; set; }

            [ProtoMember(25)]
            public string ChainAccountId { get; set; }

            [ProtoMember(26)]
            public string PropertyAccountId { get; set; }

            [ProtoMember(27)]
            public string AccountTransactionSeqNo { get; set; }

            [ProtoMember(28)]
            public string AccountId { get; set; }

            [ProtoMember(29)]
            public string AccountCurrencyCode { get; set; }


            [ProtoMember(30)]
            public float AccountForexAmount { get; set; }


            [ProtoMember(31)]
            public float Amount { get; set; }


            /// <summary>
            /// ActualAmount is a separate float from Amount at tag 31; nothing here relates the
            /// two.
            /// </summary>
            [ProtoMember(32)]
            public float ActualAmount { get; set; }

            /// <summary>
            /// The indicator, debit-credit, reconcile and status fields are strings with no allowed
            /// set enforced.
            /// </summary>
            [ProtoMember(33)]
            public string CashChequeOtherIndicator { get; set; }

            [ProtoMember(34)]
            public string IssueReceiveIndicator { get; set; }

            [ProtoMember(35)]
            public string DebitCreditFlag { get; set; }

            [ProtoMember(36)]
            public string ReconcileSourceFlag { get; set; }

            [ProtoMember(37)]
            public string TransactionStatus { get; set; }

            /// <summary>
            /// Non-nullable, so an uncleared cheque reads back as DateTime.MinValue unless the
            /// producer sets another value.
            /// </summary>
            [ProtoMember(38)]
            public DateTime ChequeClearDate { get; set; }

            [ProtoMember(39)]
            public string ReferenceNumber { get; set; }

        }

        /// <summary>
        /// One bank account per property: address and contact fields, IFSCCode, a freeze flag,
        /// currency, the last reconcile date and two last balances.
        /// </summary>
        [ProtoContract]
        public class BankMaster
        {
            [ProtoMember(1)]
            public string PropertyBankId { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public string BankId { get; set; }

            [ProtoMember(5)]
            public string BankName { get; set; }

            [ProtoMember(6)]
            public string Address1 { get; set; }

            [ProtoMember(7)]
            public string Address2 { get; set; }

            [ProtoMember(8)]
            public string Address3 { get; set; }

            [ProtoMember(9)]
            public string City { get; set; }

            /// <summary>
            /// This contract names the postal code ZIP while the AP and AR masters use Zip; only
            /// the tag matters on the wire, but code copying between types must use each name as it
            /// stands.
            /// </summary>
            [ProtoMember(10)]
            public string ZIP { get; set; }

            [ProtoMember(11)]
            public string State { get; set; }

            [ProtoMember(12)]
            public string Country { get; set; }

            [ProtoMember(13)]
            public string ContactName { get; set; }

            [ProtoMember(14)]
            public string ContactNo1 { get; set; }

            [ProtoMember(15)]
            public string ContactNo2 { get; set; }

            [ProtoMember(16)]
            public string Email { get; set; }

            [ProtoMember(17)]
            public string IFSCCode { get; set; }

            [ProtoMember(18)]
            public string FreezeFlag { get; set; }

            [ProtoMember(19)]
            public string CurrencyCode { get; set; }

            [ProtoMember(20)]
            public DateTime LastReconcileDate { get; set; }


            /// <summary>
            /// LastForexBalanceAmount and LastBalanceAmount are stored as given; nothing here
            /// recomputes them from BankTransaction rows.
            /// </summary>
            [ProtoMember(21)]
            public float LastForexBalanceAmount { get; set; }


            [ProtoMember(22)]
            public float LastBalanceAmount { get; set; }

        }

        /// <summary>
        /// Lookup rows for bank transaction types: the six shared tags plus DebitCreditFlag, which
        /// BankTransaction also carries at its tag 35.
        /// </summary>
        [ProtoContract]
        public class BankTransactionType
        {

            [ProtoMember(1)]
            public string PropertyTransactionType { get; set; }

            [ProtoMember(2)]
            public string ChainPropertyId { get; set; }

            [ProtoMember(3)]
            public string PropertyId { get; set; }

            [ProtoMember(4)]
            public string TransactionType { get; set; }

            [ProtoMember(5)]
            public string TransactionTypeName { get; set; }

            [ProtoMember(6)]
            public string Category { get; set; }

            [ProtoMember(7)]
            public string DebitCreditFlag { get; set; }

        }


        /// <summary>
        /// Container for the general ledger payload: the shared property and period lists at tags 1
        /// and 2, then GL types, masters, budgets and transactions at tags 3 to 6.
        /// </summary>
        [ProtoContract]
        public class GeneralLedger
        {
            /// <summary>
            /// Under protobuf-net an empty list and a null list both write no entries, and reading
            /// leaves the property null when no entries arrive, so callers must handle null for
            /// every list in these containers.
            /// </summary>
            [ProtoMember(1)]
            public List<PropertyList> PropertyList { get; set; }

            [ProtoMember(2)]
            public List<Periods> Periods { get; set; }

            /// <summary>
            /// In Accounts the same four GL lists sit at tags 17 to 20, so bytes written from
            /// GeneralLedger decoded as Accounts land GL types in APTransactionType, GL masters in
            /// APMaster and so on, not in the GL lists.
            /// </summary>
            [ProtoMember(3)]
            public List<GLTransactionType> GLTransactionType { get; set; }

            [ProtoMember(4)]
            public List<GLMaster> GLMaster { get; set; }

            [ProtoMember(5)]
            public List<GLBudget> GLBudget { get; set; }

            [ProtoMember(6)]
            public List<GLTransaction> GLTransaction { get; set; }


        }

        /// <summary>
        /// Container for the payables payload. Its tags 1 to 8 carry the same element types at the
        /// same tags as Accounts, so bytes from this type decode as Accounts with the payables
        /// lists filled and every other list null.
        /// </summary>
        [ProtoContract]
        public class AccountsPayable
        {
            [ProtoMember(1)]
            public List<PropertyList> PropertyList { get; set; }

            [ProtoMember(2)]
            public List<Periods> Periods { get; set; }

            [ProtoMember(3)]
            public List<APTransactionType> APTransactionType { get; set; }

            [ProtoMember(4)]
            public List<APMaster> APMaster { get; set; }

            [ProtoMember(5)]
            public List<APTransaction> APTransaction { get; set; }

            [ProtoMember(6)]
            public List<APInvoice> APInvoice { get; set; }


            [ProtoMember(7)]
            public List<APGLDistribution> APGLDistribution { get; set; }


            /// <summary>
            /// Uses the shared Settle type; the receivables containers use the same type for their
            /// settlement list.
            /// </summary>
            [ProtoMember(8)]
            public List<Settle> APSettle { get; set; }

        }


        /// <summary>
        /// Container for the receivables payload. Its tags 3 to 7 differ from Accounts, which keeps
        /// these lists at 9 to 13, so decoding these bytes as Accounts puts ARTransactionType rows
        /// at tag 3 into APTransactionType, where AR's AdvanceFlag at tag 7 lands in GSTFlag.
        /// </summary>
        [ProtoContract]
        public class AccountsReceivable
        {
            [ProtoMember(1)]
            public List<PropertyList> PropertyList { get; set; }

            [ProtoMember(2)]
            public List<Periods> Periods { get; set; }

            [ProtoMember(3)]
            public List<ARTransactionType> ARTransactionType { get; set; }

            [ProtoMember(4)]
            public List<ARMaster> ARMaster { get; set; }

            [ProtoMember(5)]
            public List<ARTransaction> ARTransaction { get; set; }


            [ProtoMember(6)]
            public List<ARGLDistribution> ARGLDistribution { get; set; }

            /// <summary>
            /// Tag 7 here holds settlements, while Accounts uses tag 7 for APGLDistribution, so the
            /// two containers disagree on this tag's type as well.
            /// </summary>
            [ProtoMember(7)]
            public List<Settle> ARSettle { get; set; }

        }

        /// <summary>
        /// Container for the bank payload; Accounts keeps the same three bank lists at tags 14 to
        /// 16 rather than 3 to 5, so these bytes do not decode into Accounts' bank lists.
        /// </summary>
        [ProtoContract]
        public class Bank
        {
            [ProtoMember(1)]
            public List<PropertyList> PropertyList { get; set; }

            [ProtoMember(2)]
            public List<Periods> Periods { get; set; }

            [ProtoMember(3)]
            public List<BankTransactionType> BankTransactionType { get; set; }

            [ProtoMember(4)]
            public List<BankMaster> BankMaster { get; set; }

            [ProtoMember(5)]
            public List<BankTransaction> BankTransaction { get; set; }

        }

        /// <summary>
        /// Combined container holding all twenty lists in one message; tags 1 to 8 line up with
        /// AccountsPayable, while the AR, bank and GL lists use tags of their own. New lists need
        /// new tags above 20.
        /// </summary>
        [ProtoContract]
        public class Accounts
        {
            /*PropertyList*/
            [ProtoMember(1)]
            public List<PropertyList> PropertyList { get; set; }

            /*Periods*/
            [ProtoMember(2)]
            public List<Periods> Periods { get; set; }

            /*AP*/
            /*APTransactionType*/
            [ProtoMember(3)]
            public List<APTransactionType> APTransactionType { get; set; }

            /*APMaster*/
            [ProtoMember(4)]
            public List<APMaster> APMaster { get; set; }

            /*APTransaction*/
            [ProtoMember(5)]
            public List<APTransaction> APTransaction { get; set; }

            /*APInvoice*/
            [ProtoMember(6)]
            public List<APInvoice> APInvoice { get; set; }

            /*APGL Distribution*/
            [ProtoMember(7)]
            public List<APGLDistribution> APGLDistribution { get; set; }

            /*APSettle*/
            [ProtoMember(8)]
            public List<Settle> APSettle { get; set; }

            /*AR*/
            /*ARTransactionType*/
            [ProtoMember(9)]
            public List<ARTransactionType> ARTransactionType { get; set; }

            /*ARMaster*/
            [ProtoMember(10)]
            public List<ARMaster> ARMaster { get; set; }

            /*ARTransaction*/
            [ProtoMember(11)]
            public List<ARTransaction> ARTransaction { get; set; }


            /*ARGL Distribution*/
            [ProtoMember(12)]
            public List<ARGLDistribution> ARGLDistribution { get; set; }

            /*ARSettle*/
            [ProtoMember(13)]
            public List<Settle> ARSettle { get; set; }

            /// <summary>
            /// The bank lists start here at tag 14, directly after ARSettle at tag 13; Bank uses
            /// tags 3 to 5 for the same lists.
            /// </summary>
            [ProtoMember(14)]
            public List<BankTransactionType> BankTransactionType { get; set; }

            /// <summary>
            /// Each bank master row here is the same BankMaster type the Bank container uses, so
            /// one mapping fills both.
            /// </summary>
            [ProtoMember(15)]
            public List<BankMaster> BankMaster { get; set; }

            /// <summary>
            /// Same element type as the Bank container's tag 5, placed at tag 16 in this message.
            /// </summary>
            [ProtoMember(16)]
            public List<BankTransaction> BankTransaction { get; set; }

            /// <summary>
            /// The GL lists follow at tags 17 to 20, in the same relative order as in
            /// GeneralLedger's tags 3 to 6.
            /// </summary>
            [ProtoMember(17)]
            public List<GLTransactionType> GLTransactionType { get; set; }

            /// <summary>
            /// Same GLMaster type the GeneralLedger container holds at tag 4.
            /// </summary>
            [ProtoMember(18)]
            public List<GLMaster> GLMaster { get; set; }

            /// <summary>
            /// Budget rows carry their own period fields, so they can be read without matching them
            /// to the Periods list at tag 2.
            /// </summary>
            [ProtoMember(19)]
            public List<GLBudget> GLBudget { get; set; }

            /// <summary>
            /// The last tag in use is 20; like every list here it reads back as null when the
            /// payload has no GL transactions.
            /// </summary>
            [ProtoMember(20)]
            public List<GLTransaction> GLTransaction { get; set; }

        }

    }

}
