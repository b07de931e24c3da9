/*
 * Shows a pickup report: driver log entries for one customer within a date range, listed in a grid
 * and also exposed as JSON location data. On first load, operator logins get a customer picker and
 * other users have it hidden. The range defaults to the last 30 days and the report is built at
 * once. The run button rebuilds it from the posted dates. RefreshReportData finds the customer id,
 * queries the logs, binds the grid and sets LocationsJson.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;
using System.Data.Entity;
using Newtonsoft.Json;

public partial class Reports_Pickup : System.Web.UI.Page
{
/// <summary>
/// Set only by RefreshReportData, so it stays null when the dates fail to parse.
/// </summary>
public string LocationsJson { get; private set; }

protected void Page_Load(object sender, EventArgs e)
{
    // Skipping postbacks keeps the user's chosen dates and customer from being reset to the
    // defaults.
    if (IsPostBack)
    {
        return;
    }
    using (var context = new DataModel())
    {
        OperatorLogin login = context.OperatorLogins.FirstOrDefault(f => f.Username == HttpContext.Current.User.Identity.Name);
        if (login != null)
        {
            Customer.DataSource = context.Customers.ToList();
            Customer.DataTextField = "Name";
            Customer.DataValueField = "CustomerId";
            Customer.DataBind();
        }
        else
        {
            Customer.Visible = false;
            CustomerLabel.Visible = false;
        }
    }
    // Each date has a display text and a hidden yyyy-MM-dd value; only the value is parsed later.
    StartDateText.Text = DateTime.Now.AddDays(-30).ToString("MMMM d, yyyy");
    StartDate.Value = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd");
    EndDateText.Text = DateTime.Now.ToString("MMMM d, yyyy");
    EndDate.Value = DateTime.Now.ToString("yyyy-MM-dd");
    RefreshReportData();
}

protected void RunReport_Click(object sender, EventArgs e)
{
    RefreshReportData();
}

private void RefreshReportData()
{
    Trace.Warn("[RefreshReportData]");
    Trace.Warn("StartDate.Value", StartDate.Value);
    Trace.Warn("EndDate.Value", EndDate.Value);
    DateTime start, end;
    // If either date is unparseable, nothing is queried or rebound.
    if (!DateTime.TryParseExact(StartDate.Value, "yyyy-MM-dd", System.Threading.Thread.CurrentThread.CurrentCulture, System.Globalization.DateTimeStyles.None, out start) ||
        !DateTime.TryParseExact(EndDate.Value, "yyyy-MM-dd", System.Threading.Thread.CurrentThread.CurrentCulture, System.Globalization.DateTimeStyles.None, out end))
    {
        return;
    }
    // This makes the end exclusive: an end date of the 10th becomes "before midnight starting the
    // 11th", so the whole end day is included.
    end = end.AddDays(1);

    List<DriverLog> logsData = new List<DriverLog>();
    using (DataModel context = new DataModel())
    {
        OperatorLogin login = context.OperatorLogins.FirstOrDefault(f => f.Username == HttpContext.Current.User.Identity.Name);
        var customer = context.GetCustomerLoginFromGuid(HttpContext.Current.User.Identity.Name);
        // The id stays 0 when neither lookup finds a customer or the picker value is not an
        // integer.
        int customerId = 0;
        if (login != null)
        {
            if (!int.TryParse(Customer.SelectedValue, out customerId))
            {
                customerId = 0;
            }
        }
        else if (customer != null)
        {
            var customerResult = customer.FirstOrDefault();
            customerId = (customerResult == null) ? 0 : customerResult.CustomerId;
        }
        logsData = context.DriverLogs.Where(w => w.CustomerId == customerId && w.TimeStamp >= start && w.TimeStamp < end).ToList();

        // Bind to display
        DriversLog.DataSource = logsData;
        DriversLog.DataBind();

        // The projection reads the DriverAction and Location navigation properties while the
        // context is still open.
        var locations = logsData.Select(s => new { locationId = s.DriverLogId, action = s.DriverAction.Action, id = s.LocationId, address = s.Location.Address, lat = s.Location.Lat, lng = s.Location.Lng }).ToList();
        LocationsJson = JsonConvert.SerializeObject(locations);
    }
}

}
