/*
 * Declares an Entity Framework DbContext with sets of operator logins, customers and driver logs,
 * and the entity classes they map to. Each driver log reaches its action and location through
 * virtual navigation properties that EF can load lazily.
 */
using System;
using System.Data.Entity;
using System.Linq;

namespace Common
{
public class DataModel : DbContext
{
public DbSet<OperatorLogin> OperatorLogins { get; set; }
public DbSet<Customer> Customers { get; set; }
public DbSet<DriverLog> DriverLogs { get; set; }

/// <summary>
/// Returns a deferred query that runs only when enumerated, yielding every customer whose Guid
/// equals the argument, possibly none.
/// </summary>
public IQueryable<Customer> GetCustomerLoginFromGuid(string guid)
{
    return Customers.Where(w => w.Guid == guid);
}
}

public class OperatorLogin
{
public int Id { get; set; }
public string Username { get; set; }
}

public class Customer
{
public int CustomerId { get; set; }
public string Name { get; set; }
public string Guid { get; set; }
}

public class DriverLog
{
public int DriverLogId { get; set; }
public int CustomerId { get; set; }
public DateTime TimeStamp { get; set; }
public int LocationId { get; set; }
public virtual DriverAction DriverAction { get; set; }
public virtual Location Location { get; set; }
}

public class DriverAction
{
public int Id { get; set; }
public string Action { get; set; }
}

public class Location
{
public int Id { get; set; }
public string Address { get; set; }
public double Lat { get; set; }
public double Lng { get; set; }
}
}
