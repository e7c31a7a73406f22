namespace Timer
{
    /// <summary>
    /// The device models. Each device has two names: the DEVICEn code and the name its file
    /// extension and menus go by.
    /// </summary>
    public enum eDeviceCode
    {
        DEVICE1 = 1,
        DEVICE3 = 3,
        DEVICE5 = 5,
        DEVICE15 = 15,
        Page2AstroDT = 16,
        Page2AstroTV = 17,

        Default = DEVICE1,
        Page2Astro = DEVICE3,
        Page2AstroPlus = DEVICE5,
        Magnetometer = DEVICE5,
        Page2AstroDTLite = DEVICE15,
        RFOnlyMag = DEVICE15
    }
}
