using System;

namespace Mellelix.DataObjects.Financials
{
    /// <summary>
    /// The budget of a GL account for one budget (Finance_Budgets lookup), branch (Finance_Branches
    /// lookup, 0 for none) and financial year: Month1 is the first month of the year.
    /// </summary>
    public class DOFinAccountBudget : DOBase
    {
        public int AccountBudgetID { get; set; }
        public int AccountID { get; set; }
        public int BudgetID { get; set; }
        public int BranchID { get; set; }
        public DateTime FinancialYear { get; set; }
        public double Month1 { get; set; }
        public double Month2 { get; set; }
        public double Month3 { get; set; }
        public double Month4 { get; set; }
        public double Month5 { get; set; }
        public double Month6 { get; set; }
        public double Month7 { get; set; }
        public double Month8 { get; set; }
        public double Month9 { get; set; }
        public double Month10 { get; set; }
        public double Month11 { get; set; }
        public double Month12 { get; set; }

        public double Total
        {
            get { return GetTotalBudgetBetweenDates(FinancialYear, FinancialYear.AddMonths(11)); }
        }

        /// <summary>The budget of the month holding the date; 0 outside the financial year.</summary>
        public double GetMonthBudget(DateTime date)
        {
            switch ((date.Year - FinancialYear.Year) * 12 + date.Month - FinancialYear.Month + 1)
            {
                case 1: return Month1;
                case 2: return Month2;
                case 3: return Month3;
                case 4: return Month4;
                case 5: return Month5;
                case 6: return Month6;
                case 7: return Month7;
                case 8: return Month8;
                case 9: return Month9;
                case 10: return Month10;
                case 11: return Month11;
                case 12: return Month12;
                default: return 0;
            }
        }

        /// <summary>The budget of the months from the month of fromDate to the month of toDate.</summary>
        public double GetTotalBudgetBetweenDates(DateTime fromDate, DateTime toDate)
        {
            double total = 0;
            for (DateTime month = new DateTime(fromDate.Year, fromDate.Month, 1); month <= toDate; month = month.AddMonths(1))
            {
                total += GetMonthBudget(month);
            }
            return total;
        }
    }
}
