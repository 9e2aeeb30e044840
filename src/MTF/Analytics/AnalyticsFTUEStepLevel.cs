/*
 * Ordered first-time-user-experience step levels reported to analytics, from terms of service
 * through the minigames.
 */
namespace Pelsara.MTF.Analytics
{
    public enum AnalyticsFTUEStepLevel
    {
        /// <summary>
        /// Values are implicit and start at zero, so each value is its trailing number minus one:
        /// terms_of_service is 0 for FTUE_01.
        /// </summary>
        terms_of_service,                // FTUE_01
        welcome_to_tamatown,             // FTUE_02
        /// <summary>
        /// Adding, removing or reordering a member shifts every later value and breaks the
        /// numbering in the trailing comments.
        /// </summary>
        petting,                         // FTUE_03
        buy_food,                        // FTUE_04
        eating,                          // FTUE_05
        clean_up_poo,                    // FTUE_06
        pooping,                         // FTUE_07
        bathing,                         // FTUE_08
        sleeping_intro,                  // FTUE_09
        sleeping,                        // FTUE_10
        level_up,                        // FTUE_11
        go_outside,                      // FTUE_12
        buy_town_item,                   // FTUE_13
        take_photo,                      // FTUE_14
        photo_collection,                // FTUE_15
        go_back_to_home,                 // FTUE_16
        /// <summary>
        /// ftue_end is 17; the members after it follow the end step in this order.
        /// </summary>
        egg_opening,                     // FTUE_17
        ftue_end,                        // FTUE_18
        career,                          // FTUE_19
        arcade,                          // FTUE_20
        planet_hop,                      // FTUE_21
        band_practice,                   // FTUE_22
        match_three                      // FTUE_23
    }
}
