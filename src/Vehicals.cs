/// <summary>
/// The kinds of vehicle a VehicalInfo_racing625 can be. TransformOnCollision replaces only the
/// default kind, Car.
/// </summary>
public enum Vehicals
{
    Car,
    Bike
}
