/*
 * Reads the device's accessory and channel DSP settings by issuing a fixed sequence of get
 * requests, each naming a section, group, param and optionally a sub or ssub level, through
 * MainWindow.MainWindow_SendCommand_ProcessGet. Every request is a fresh RepoConfig.CommandHandler
 * whose valueHandler is set to the matching RepoHandler_Set.RepoSet_* delegate for that parameter.
 * Each reader sends its requests one at a time in source order and stops at the first request that
 * reports false, returning false without sending the rest. The pager and status readers first
 * check MainWindow.ZONEMIXMODEL, and the per-channel readers build the group name from a
 * zero-based index passed by the caller.
 */
using System.Windows;

namespace RallaRex.Repository
{
    public static partial class RepoManagement
    {
        /// <summary>
        /// Queries nine parameters for each pager slot: pcbid, name, model, serial, app, boot,
        /// control, controlfilename and the paging sub of status. A ZONEMIX4 model gets 4 slots and
        /// 36 requests; any other model gets 8 slots and 72 requests. Returns true only if every
        /// request succeeded. On the first false it returns at once, so later parameters and later
        /// pagers are never requested, and requests already sent are not undone.
        /// </summary>
        public static bool GetPagersRepo()
        {
            // The model is read once, before the loop, so the slot count cannot change partway
            // through a run. Every value other than ZONEMIX4 takes the 8-slot branch, including
            // any model value that might be added later.
            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4))
            {
                // The two loop bodies are the same apart from the bound, so a change to the
                // per-pager request list has to be made in both branches or the models will read
                // different parameters.
                for (int i = 0; i < 4; i++)
                {
                    // Pager's PCBID
                    RepoConfig.CommandHandler comHan = new RepoConfig.CommandHandler();
                    // A new CommandHandler is built for each request rather than reused, so fields
                    // this request leaves unset, such as sub, keep their defaults instead of
                    // holding values from the previous request.
                    comHan.operation = "get";
                    comHan.section = "external";
                    // The loop index is zero-based but group names are one-based. For example, i =
                    // 0 gives "pager1" and i = 3 gives "pager4", the last slot on a ZONEMIX4.
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "pcbid";
                    // The delegate is chosen per parameter. The same RepoSet_external_pagerX_*
                    // delegate serves every pager, so the group string in the request is the only
                    // thing that tells one pager's request apart from another's.
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_pcbid);
                    // A false result ends the whole method, not just this pager. For example, a
                    // failed name request for pager2 skips pager2's remaining seven parameters and
                    // all of pagers 3 onward.
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Name
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "name";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_name);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Model
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "model";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_model);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Serial
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "serial";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_serial);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's App
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "app";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_app);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Boot
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "boot";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_boot);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Control
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "control";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_control);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's ControlFileName
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "controlfilename";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_controlfilename);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Paging Status
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "status";
                    // This is the only pager request that sets sub. The param is the shared
                    // "status" and "paging" selects the value within it.
                    comHan.sub = "paging";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_status_paging);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;
                }
            }
            else
            {
                // Non-ZONEMIX4 branch: the same nine requests for pager1 through pager8, in the
                // same order as the 4-slot branch.
                for (int i = 0; i < 8; i++)
                {
                    // Pager's PCBID
                    RepoConfig.CommandHandler comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "pcbid";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_pcbid);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Name
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "name";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_name);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Model
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "model";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_model);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Serial
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "serial";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_serial);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's App
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "app";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_app);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Boot
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "boot";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_boot);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Control
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "control";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_control);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's ControlFileName
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "controlfilename";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_controlfilename);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                    // Pager's Paging Status
                    comHan = new RepoConfig.CommandHandler();
                    comHan.operation = "get";
                    comHan.section = "external";
                    comHan.group = "pager" + (i + 1);
                    comHan.param = "status";
                    comHan.sub = "paging";
                    comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_external_pagerX_status_paging);
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;
                }
            }

            // Reached only when every request in the chosen branch returned true.
            return true;
        }

        public static bool GetRemotesRepo()
        {
            return true;
        }

        /// <summary>
        /// Reads filter1 of one input channel as seven requests, in the order type, freq, gain,
        /// enable, q, family, slope. inputIndex is zero-based and is not range-checked. A value
        /// outside the device's input range still yields a group name, for example -1 gives "in0",
        /// and what happens then depends on the device's reply. Returns false at the first failed
        /// request.
        /// </summary>
        public static bool GetActiveInXFilterRepo(int inputIndex)
        {
            // filter 1 type
            RepoConfig.CommandHandler comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            // Zero-based to one-based: inputIndex 0 gives "in1" and inputIndex 2 gives "in3".
            comHan.group = "in" + (inputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "type";
            // Each sub has its own RepoSet_active_inX_filterX_* delegate. The param "filter1" is
            // the only filter slot this method requests for inputs.
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_inX_filterX_type);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 freq
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "in" + (inputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "freq";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_inX_filterX_freq);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 gain
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "in" + (inputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "gain";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_inX_filterX_gain);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 enable
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "in" + (inputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "enable";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_inX_filterX_enable);
            // Here enable is the fourth request, after type, freq and gain. The output reader
            // below asks for enable first, so the two do not share a fixed order.
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 q
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "in" + (inputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "q";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_inX_filterX_q);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 family
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "in" + (inputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "family";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_inX_filterX_family);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 slope
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "in" + (inputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "slope";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_inX_filterX_slope);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // True only after all seven filter1 requests for the input have succeeded.
            return true;
        }

        /// <summary>
        /// Reads two filter slots of one output channel, filter1 then filter2, with seven subs each
        /// in the order enable, type, freq, gain, q, family, slope, for 14 requests in all.
        /// outputIndex is zero-based and unchecked, so outputIndex 1 targets "out2". The first
        /// failed request ends the method, so a failure inside filter1 means filter2 is never
        /// requested.
        /// </summary>
        public static bool GetActiveOutXFilterRepo(int outputIndex)
        {
            // filter 1 enable
            RepoConfig.CommandHandler comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "enable";
            // Enable leads each slot's sequence here, which differs from the input reader, where
            // enable comes fourth.
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_enable);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 type
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "type";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_type);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 freq
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "freq";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_freq);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 gain
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "gain";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_gain);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 q
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "q";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_q);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 family
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "family";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_family);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 1 slope
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter1";
            comHan.sub = "slope";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_slope);
            // Last filter1 request. If it succeeds, the filter2 requests that follow reuse the
            // same seven delegates and change only param.
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 2 enable
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            // The filter2 requests repeat the filter1 block with param set to "filter2". Since the
            // RepoSet_active_outX_filterX_* delegates are the same for both slots, the request's
            // param string is the only difference between them.
            comHan.param = "filter2";
            comHan.sub = "enable";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_enable);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 2 type
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter2";
            comHan.sub = "type";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_type);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 2 freq
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter2";
            comHan.sub = "freq";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_freq);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 2 gain
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter2";
            comHan.sub = "gain";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_gain);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 2 q
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter2";
            comHan.sub = "q";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_q);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 2 family
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter2";
            comHan.sub = "family";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_family);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // filter 2 slope
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter2";
            comHan.sub = "slope";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_slope);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // True only when all 14 requests, seven per slot, have succeeded.
            return true;
        }

        /// <summary>
        /// Reads three subs of the "filter5" slot of one output: freq, family and slope. These are
        /// fewer subs than the filter1 and filter2 reads take, and enable, type, gain and q are not
        /// requested for this slot. outputIndex 0 gives group "out1". Returns false at the first
        /// failed request.
        /// </summary>
        public static bool GetActiveOutXCrossoverRepo(int outputIndex)
        {
            // freq
            RepoConfig.CommandHandler comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            // The same RepoSet_active_outX_filterX_* delegates used for filter1 and filter2 are
            // attached here, so only the param value "filter5" separates these requests from the
            // output filter reads.
            comHan.param = "filter5";
            comHan.sub = "freq";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_freq);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // family 
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter5";
            comHan.sub = "family";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_family);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // slope
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "filter5";
            comHan.sub = "slope";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_filterX_slope);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // True after freq, family and slope have all been read for the slot.
            return true;
        }

        /// <summary>
        /// Reads the delay of one output as two requests, enable then time, both under param
        /// "delay". outputIndex is zero-based, so outputIndex 3 targets "out4". If the enable
        /// request fails, the time request is not sent.
        /// </summary>
        public static bool GetActiveOutXDelayRepo(int outputIndex)
        {
            // enable
            RepoConfig.CommandHandler comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            // Both requests share param "delay" and differ only in sub, each with its own
            // RepoSet_active_outX_delay_* delegate.
            comHan.param = "delay";
            comHan.sub = "enable";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_delay_enable);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // time
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out" + (outputIndex + 1);
            comHan.param = "delay";
            comHan.sub = "time";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_outX_delay_time);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // True only when both delay requests succeeded.
            return true;
        }

        /// <summary>
        /// Reads eight compressor subs in this order: enable, threshold, makeup, ratio, knee,
        /// attack, hold, release. Each request stops the method on failure. outputIndex is accepted
        /// but none of the requests use it, so calls with different indexes send identical
        /// requests.
        /// </summary>
        public static bool GetActiveOutXCompressorRepo(int outputIndex)
        {
            // enable
            RepoConfig.CommandHandler comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            // Group is the plain "out" with no number appended, unlike the delay, crossover and
            // filter readers, which build "out" plus outputIndex + 1. The delegates are likewise
            // the non-indexed RepoSet_active_out_compressor_* family.
            comHan.group = "out";
            comHan.param = "compressor";
            comHan.sub = "enable";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_enable);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // threshold
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out";
            comHan.param = "compressor";
            comHan.sub = "threshold";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_threshold);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // makeup
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out";
            comHan.param = "compressor";
            comHan.sub = "makeup";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_makeup);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // ratio
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out";
            comHan.param = "compressor";
            comHan.sub = "ratio";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_ratio);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // knee
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out";
            comHan.param = "compressor";
            comHan.sub = "knee";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_knee);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // attack
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out";
            comHan.param = "compressor";
            comHan.sub = "attack";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_attack);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // hold
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out";
            comHan.param = "compressor";
            comHan.sub = "hold";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_hold);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // release
            comHan = new RepoConfig.CommandHandler();
            comHan.operation = "get";
            comHan.section = "active";
            comHan.group = "out";
            comHan.param = "compressor";
            comHan.sub = "release";
            comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_release);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

            // True only after all eight compressor parameters have been requested without a false
            // result.
            return true;
        }

        /// <summary>
        /// Reads status values. On a ZONEMIX4 it first sends two extra requests, the input
        /// stereolink and the output mode. It then always sends five level requests: input leveli,
        /// output leveli and levelo, and the compressor status leveli and levelo. That gives 7
        /// requests on a ZONEMIX4 and 5 on any other model. All use the un-numbered "in" or "out"
        /// group, and the first false result returns false immediately.
        /// </summary>
        public static bool GetStatusRepo()
        {
            // Only ZONEMIX4 asks for stereolink and mode. Because these come first, a failure here
            // means none of the level readings are requested.
            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4))
            {
                // stereolink
                RepoConfig.CommandHandler comHan = new RepoConfig.CommandHandler();
                comHan.operation = "get";
                comHan.section = "active";
                comHan.group = "in";
                comHan.param = "stereolink";
                comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_in_stereolink);
                // Stereolink uses group "in" and mode uses group "out". Neither sets sub, so each
                // request goes no deeper than param.
                if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;

                // mode
                comHan = new RepoConfig.CommandHandler();
                comHan.operation = "get";
                comHan.section = "active";
                comHan.group = "out";
                comHan.param = "mode";
                comHan.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_mode);
                // Last ZONEMIX4-only request. Its variable comHan goes out of scope at the closing
                // brace below.
                if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan) == false) return false;
            }

            // Inputs
            RepoConfig.CommandHandler comHan2 = new RepoConfig.CommandHandler();
            // A separate name, comHan2, is needed because C# does not allow a local declared in
            // the enclosing method block to reuse the name comHan, which is already declared
            // inside the if block.
            comHan2.operation = "get";
            comHan2.section = "active";
            comHan2.group = "in";
            comHan2.param = "status";
            // Input and output level requests both use param "status". Inputs request only sub
            // "leveli", while outputs request both "leveli" and "levelo".
            comHan2.sub = "leveli";
            comHan2.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_in_status_leveli);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan2) == false) return false;

            // Outputs
            comHan2 = new RepoConfig.CommandHandler();
            comHan2.operation = "get";
            comHan2.section = "active";
            comHan2.group = "out";
            comHan2.param = "status";
            comHan2.sub = "leveli";
            comHan2.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_status_leveli);
            // If the output leveli request fails, levelo and both compressor status requests are
            // skipped.
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan2) == false) return false;

            // Same request as the one above except for sub "levelo" and the
            // RepoSet_active_out_status_levelo delegate.
            comHan2 = new RepoConfig.CommandHandler();
            comHan2.operation = "get";
            comHan2.section = "active";
            comHan2.group = "out";
            comHan2.param = "status";
            comHan2.sub = "levelo";
            comHan2.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_status_levelo);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan2) == false) return false;

            // Compressor
            comHan2 = new RepoConfig.CommandHandler();
            comHan2.operation = "get";
            comHan2.section = "active";
            comHan2.group = "out";
            comHan2.param = "compressor";
            comHan2.sub = "status";
            // The compressor status requests are the only ones in this file that set ssub. The
            // level name sits one level below sub "status", whereas the output level requests put
            // it directly in sub.
            comHan2.ssub = "leveli";
            comHan2.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_status_leveli);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan2) == false) return false;

            comHan2 = new RepoConfig.CommandHandler();
            comHan2.operation = "get";
            comHan2.section = "active";
            comHan2.group = "out";
            comHan2.param = "compressor";
            comHan2.sub = "status";
            comHan2.ssub = "levelo";
            comHan2.valueHandler = new RepoConfig.CommandHandler.ValueHandler(RepoHandler_Set.RepoSet_active_out_compressor_status_levelo);
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessGet(comHan2) == false) return false;

            // True on every model once all of that model's requests, 7 or 5, have succeeded.
            return true;
        }
    }
}
