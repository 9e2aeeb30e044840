/*
 * Ordered first-time-user-experience step names reported to analytics, one per tutorial screen or
 * action.
 */
namespace Pelsara.MTF.Analytics
{
    public enum AnalyticsFTUEStepName
    {
        /// <summary>
        /// Values are implicit and start at zero, so each value is its trailing number minus one.
        /// </summary>
        terms_menu,                     // 01
        privacy_policy,                 // 02
        /// <summary>
        /// terms_of_service here is value 2, while the level enum's member of that name is 0; the
        /// two are separate types, so matching names give different integers.
        /// </summary>
        terms_of_service,               // 03
        accept_and_continue,            // 04
        house,                          // 05
        knock,                          // 06
        welcome_to_tamatown,            // 07
        /// <summary>
        /// loading_start and loading_end bracket a loading phase and stay adjacent, as values 7 and
        /// 8.
        /// </summary>
        loading_start,                  // 08
        loading_end,                    // 09
        pet_me,                         // 10
        petting,                        // 11
        hungry,                         // 12
        go_kitchen,                     // 13
        kitchen,                        // 14
        click_plate,                    // 15
        shop,                           // 16
        buy_apple,                      // 17
        shopping_done,                  // 18
        exit_shop,                      // 19
        /// <summary>
        /// Suffixes such as _2 tell apart names that would otherwise repeat.
        /// </summary>
        kitchen_2,                      // 20
        give_food,                      // 21
        urgency,                        // 22
        go_bathroom,                    // 23
        bathroom,                       // 24
        collect_poo,                    // 25
        urgency_2,                      // 26
        click_wc,                       // 27
        sit_wc,                         // 28
        tap_wc,                         // 29
        dirty,                          // 30
        go_bath,                        // 31
        bath,                           // 32
        grab_soap,                      // 33
        rub_face,                       // 34
        shower,                         // 35
        use_shower,                     // 36
        sleepy,                         // 37
        go_room,                        // 38
        room,                           // 39
        turn_off_light,                 // 40
        display_notif,                  // 41
        click_notif,                    // 42
        display_alarm_clock,            // 43
        speed_sleep,                    // 44
        /// <summary>
        /// level_up is 44 here but 10 in the level enum.
        /// </summary>
        level_up,                       // 45
        level_continue,	                // 46
        coins_reward,                   // 47
        coins_continue,		            // 48
        food_reward,                    // 49
        food_continue,	                // 50
        item_reward,                    // 51
        item_continue,                  // 52
        /// <summary>
        /// lets_go_outside (52) comes before go_outside (53), so order follows the steps as listed.
        /// </summary>
        lets_go_outside,                // 53
        go_outside,                     // 54
        tamatown,                       // 55
        swip_tamatown,                  // 56
        empty_field,                    // 57
        go_item_shop,                   // 58
        item_shop,                      // 59
        buy_footbal_field,              // 60
        item_bought,                    // 61
        exit_item_shop,                 // 62
        football_field,                 // 63
        football_moment,                // 64
        camera,                         // 65
        take_photo,                     // 66
        photo,                          // 67
        photo_continue,                 // 68
        photo_reward,                   // 69
        photo_reward_continue,          // 70
        mametchi_moments,               // 71
        exit_moments,                   // 72
        tamatown_2,                     // 73
        go_home,                        // 74
        /// <summary>
        /// The _3 members are ordinary members with values 74 and 75.
        /// </summary>
        loading_start_3,                // 75
        loading_end_3,                  // 76
        new_egg,                        // 77
        tap_egg,                        // 78
        /// <summary>
        /// ftue_end is 78; members after it follow the end step in this order.
        /// </summary>
        ftue_end,                       // 79
        /// <summary>
        /// Inserting a member anywhere above shifts every later value, e.g. help at 85, and breaks
        /// the trailing numbers.
        /// </summary>
        welcome,                        // 80
        study,                          // 81
        close,                          // 82
        complete,                       // 83
        swap_blocks,                    // 84
        combinations,                   // 85
        help                            // 86
    }
}
