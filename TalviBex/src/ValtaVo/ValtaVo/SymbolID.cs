/*
 * Gives fixed integer identifiers to the standard symbols, grouped into families under the heading
 * comments. Each value packs a family number into its upper 16 bits and a position within that
 * family into its lower 16 bits. For example, Hotel is 0x00080007: value >> 16 gives family
 * 0x0008, and value & 0xFFFF gives position 7. Every value is written out, so declaration order
 * carries no meaning: the signs family 0x0007 is declared after family 0x000C, and moving a member
 * changes nothing. Positions within a family have gaps, so a symbol cannot be reached by counting
 * up from the first member of its family.
 */
namespace ValtaVo.ValtaVo
{
    /// <summary>
    /// identifiers of the standard symbols (family in the high word, index in the low word)
    /// </summary>
    public enum SymbolID
    {
        // geometric shapes
        BlackCircle                 = 0x00060001,
        /// <summary>
        /// Each geometric shape takes three consecutive positions in a fixed order: black, white,
        /// then transparent. A black variant's position therefore always leaves remainder 1 when
        /// divided by 3. BlackStar at 0x0D is 13 = 4 × 3 + 1, and WhiteStar and TransparentStar
        /// follow at 14 and 15.
        /// </summary>
        WhiteCircle                 = 0x00060002,
        TransparentCircle           = 0x00060003,
        BlackSquare                 = 0x00060004,
        WhiteSquare                 = 0x00060005,
        TransparentSquare           = 0x00060006,
        BlackTriangle               = 0x00060007,
        WhiteTriangle               = 0x00060008,
        TransparentTriangle         = 0x00060009,
        BlackInvertTriangle         = 0x0006000A,
        WhiteInvertTriangle         = 0x0006000B,
        TransparentInvertTriangle   = 0x0006000C,
        BlackStar                   = 0x0006000D,
        WhiteStar                   = 0x0006000E,
        TransparentStar             = 0x0006000F,
        BlackStarInCircle           = 0x00060010,
        WhiteStarInCircle           = 0x00060011,
        TransparentStarInCircle     = 0x00060012,
        BlackUpArrow                = 0x00060013,
        WhiteUpArrow                = 0x00060014,
        TransparentUpArrow          = 0x00060015,
        BlackRightArrow             = 0x00060016,
        WhiteRightArrow             = 0x00060017,
        TransparentRightArrow       = 0x00060018,
        BlackLeftArrow              = 0x00060019,
        WhiteLeftArrow              = 0x0006001A,
        TransparentLeftArrow        = 0x0006001B,
        BlackDownArrow              = 0x0006001C,
        WhiteDownArrow              = 0x0006001D,
        TransparentDownArrow        = 0x0006001E,
        BlackDiamond                = 0x0006001F,
        WhiteDiamond                = 0x00060020,
        /// <summary>
        /// TransparentDiamond at 0x21 (33) is the highest position used in family 0x0006, so the
        /// next free position in this family is 0x22.
        /// </summary>
        TransparentDiamond          = 0x00060021,

        // leisure
        Camera                      = 0x00080001,
        Children                    = 0x00080002,
        /// <summary>
        /// Positions 3 to 5 of family 0x0008 have no member, so Restaurant jumps from Children's 2
        /// to 6. Casting a packed value such as 0x00080004 to SymbolID still succeeds in C#, but
        /// the result has no name.
        /// </summary>
        Restaurant                  = 0x00080006,
        Hotel                       = 0x00080007,
        Castle                      = 0x00080008,
        Vineyard                    = 0x0008000A,
        SwimmingPool                = 0x0008000B,
        WaterSports                 = 0x0008000C,
        BathingPlace                = 0x0008000D,
        Campsite                    = 0x0008000E,
        Marina                      = 0x0008000F,
        Cinema                      = 0x00080010,

        // industry
        Shipyard                    = 0x00090001,
        Armaments                   = 0x00090002,
        Chemicals                   = 0x00090003,
        Nuclear                     = 0x00090004,
        Mining                      = 0x00090005,
        Industryother               = 0x00090006,
        Pharmaceuticals             = 0x00090007,
        ToxicMaterial               = 0x00090008,
        Hazardous                   = 0x00090009,
        OilStorage                  = 0x0009000A,
        GasStorage                  = 0x0009000B,
        /// <summary>
        /// Position 0x0C of the industry family is unused, so Factory follows GasStorage at 0x0D
        /// rather than directly after it.
        /// </summary>
        Factory                     = 0x0009000D,
        Nuclear2                    = 0x0009000E,

        // vegetation
        Tomato                      = 0x000A0001,
        /// <summary>
        /// Vegetation is family 0x000A, which is 10 in decimal. Its positions skip 5, so Cactus
        /// sits at 6 right after DeciduousForest at 4.
        /// </summary>
        Horticulture                = 0x000A0002,
        Marsh                       = 0x000A0003,
        DeciduousForest             = 0x000A0004,
        Cactus                      = 0x000A0006,
        Vines                       = 0x000A0007,
        Bushes                      = 0x000A0008,
        BroadLeafedWood             = 0x000A0009,
        ConiferousForest            = 0x000A000A,
        DeadTree                    = 0x000A000B,
        Pumpkin                     = 0x000A000C,
        Oranges                     = 0x000A000D,
        ForestFire                  = 0x000A000E,
        ForestFire2                 = 0x000A000F,
        Lemon                       = 0x000A0010,

        // population
        Population                  = 0x000B0001,
        Housing                     = 0x000B0002,
        Cemetery                    = 0x000B0003,

        // miscellaneous
        Fire                        = 0x000C0001,
        NoFire                      = 0x000C0002,
        Flag                        = 0x000C0003,
        Dam                         = 0x000C0008,
        SmokingArea                 = 0x000C0009,
        NoSmokingArea               = 0x000C000A,
        Drugs                       = 0x000C000B,

        // signs
        NoEntry                     = 0x00070001,
        /// <summary>
        /// In the signs family, positions 2, 3 and 0x0B are unused. Warning therefore comes
        /// straight after NoEntry at position 4, and Ambulance follows LeftMandatoryTurn at 0x0C.
        /// </summary>
        Warning                     = 0x00070004,
        Disabled                    = 0x00070005,
        Prohibited                  = 0x00070006,
        OneWay                      = 0x00070007,
        NoStopping                  = 0x00070008,
        RightMandatoryTurn          = 0x00070009,
        LeftMandatoryTurn           = 0x0007000A,
        Ambulance                   = 0x0007000C,
        Information                 = 0x0007000D,
        Signalother                 = 0x0007000E,
        TrafficLight                = 0x0007000F,
        RedLight                    = 0x00070010,
        GreenLight                  = 0x00070011,

        // sea
        Wreck                       = 0x000F0001,
        Beacon                      = 0x000F0002,
        Buoy                        = 0x000F0003,
        Boat                        = 0x000F0004,
        Boat2                       = 0x000F0005,
        LightHouse                  = 0x000F0006,
        Submarine                   = 0x000F0007,
        SailingBoat                 = 0x000F0008,
        Tanker                      = 0x000F0009,
        CargoBoat                   = 0x000F000A,
        Yacht                       = 0x000F000B,

        // tourism
        Ruins                       = 0x000E0001,
        ReligiousSite               = 0x000E0003,
        Mill                        = 0x000E0005,
        TourismOther                = 0x000E0006,
        CableCar                    = 0x000E0007,
        ViewPoint                   = 0x000E0008,
        Sign                        = 0x000E0009,
        TrigPoint                   = 0x000E000A,
        Cave                        = 0x000E000B,
        Mine                        = 0x000E000C,
        Church                      = 0x000E000D,
        Fort                        = 0x000E000E,
        Dolmen                      = 0x000E000F,
        MountainousArea             = 0x000E0010,
        MountainHut1                = 0x000E0011,
        MountainHut2                = 0x000E0012,
        Inn                         = 0x000E0013,

        // north arrows
        NorthArrow1                 = 0x000D0002,
        /// <summary>
        /// The number in a north arrow's name does not match its position. NorthArrow1 is at
        /// position 2 and NorthArrow6 at position 8, because positions 1 and 7 of family 0x000D
        /// have no member.
        /// </summary>
        NorthArrow2                 = 0x000D0003,
        NorthArrow3                 = 0x000D0004,
        NorthArrow4                 = 0x000D0005,
        NorthArrow5                 = 0x000D0006,
        NorthArrow6                 = 0x000D0008,
        NorthArrow7                 = 0x000D0009,

        // transport
        Truck                       = 0x00100001,
        /// <summary>
        /// The family word is hexadecimal, so transport family 0x0010 is sixteen, not ten.
        /// Motorcycle, 0x00100002, works out as 16 × 65536 + 2 = 1,048,578.
        /// </summary>
        Motorcycle                  = 0x00100002,
        Caravan                     = 0x00100003,
        Tank                        = 0x00100004,
        Car                         = 0x00100005,
        LogTruck                    = 0x00100006,
        Truck2                      = 0x00100007,
        FireEngine                  = 0x00100008,
        Truck3                      = 0x00100009,
        Aeroplane                   = 0x0010000A,
        PetrolPump                  = 0x0010000B,
        Car2                        = 0x0010000C,
        MilitaryAeroplane           = 0x0010000D,
        Aeroplane2                  = 0x0010000E,
        Truck4                      = 0x0010000F,
        Tractor                     = 0x00100010,
        Train                       = 0x00100011,
        /// <summary>
        /// Position 0x12 of the transport family is unused, so Train2 follows Train at 0x13 (19)
        /// instead of 0x12.
        /// </summary>
        Train2                      = 0x00100013,
        Train3                      = 0x00100014,
        Train4                      = 0x00100015,

        // weather
        Storm                       = 0x00110001,
        Sun                         = 0x00110002,
        Cloud                       = 0x00110003,
        Snow                        = 0x00110004,
        Rain                        = 0x00110005,
        Overcast                    = 0x00110006,
        Snow2                       = 0x00110007,

        // networks
        ElectricityPost             = 0x00120001,
        TelegraphPole               = 0x00120002,
        Pylon                       = 0x00120003,
        Transformer                 = 0x00120004,
        Observatory                 = 0x00120005,
        /// <summary>
        /// Positions 6 and 0x0A of the networks family are unused. Gsm is at 7 and Satellite at
        /// 0x0B.
        /// </summary>
        Gsm                         = 0x00120007,
        Transmitter                 = 0x00120008,
        Transmitter2                = 0x00120009,
        Satellite                   = 0x0012000B,
        RubbishDump                 = 0x0012000C,

        // services
        Bank                        = 0x00130001,
        FastFood                    = 0x00130002,
        Cafe                        = 0x00130003,

        // people
        StrangePerson               = 0x00140001,
        Man                         = 0x00140002,
        Woman                       = 0x00140003,
        Military                    = 0x00140004,

        // rescue
        LifeBoat                    = 0x00150001,
        LifeGuard                   = 0x00150002,
        /// <summary>
        /// The rescue family skips positions 3 and 7, so FirstaidPost is at 4 and FireHydrant at 8.
        /// </summary>
        FirstaidPost                = 0x00150004,
        PolicePost                  = 0x00150005,
        Hospital                    = 0x00150006,
        /// <summary>
        /// Rescue, 0x0015 (21), is the highest family, which makes FireHydrant the largest value:
        /// 21 × 65536 + 8 = 1,376,264. The underlying type is int, so a family number must stay
        /// below 0x8000 for the packed value to remain positive. No two members share a value, so
        /// converting a value back to a name always yields one name.
        /// </summary>
        FireHydrant                 = 0x00150008
    }
}
