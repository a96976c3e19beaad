/*
 * Drives the main window's scraping display from scraper callbacks. The scraper reports through
 * IGlobalReporting, IGameReporting and IStringLogger, and a timer ticks through
 * IAccurateTimerCallback. When one of these callbacks is called off the UI thread, it hands itself
 * to UIThreadCommunication and returns. NotifyScraperState stores the current state in
 * _ScrapingState, which gates the gear animation, the taskbar progress and the abort on close.
 * Starting resets counters and panels, while Completed or Aborted restores the window and stops
 * the timer. Per-game calls update one status row per engine in _ScrapEngineStates, and statistic
 * calls add to private counters and mirror them into labels.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using MaterialSkin;
using MaterialSkin.Controls;
using MonoTools;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Constant;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.Properties;
using VelneVex.UI.Components;
using VelneVex.UI.Tools;
using VelneVex.Tooling;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
    {
        #region Scraping events

        /// <summary>
        /// Runs on every timer tick but returns at once outside the Starting, Checking and Scraping
        /// states, so nothing is animated or timed once the state moves to Completed or Aborted.
        /// </summary>
        private void TimerGearAnimation()
        {
            if (_ScrapingState != ScrapingState.Starting &&
                _ScrapingState != ScrapingState.Checking &&
                _ScrapingState != ScrapingState.Scraping)
                return;

            // Animate gears
            if (++_GearsAnimationIndex >= _GearsAnimation.Length)
                _GearsAnimationIndex = 0;
            // The index is pre-incremented and wrapped to 0 at the array length, so with a 4-frame
            // array the frames run 1, 2, 3, 0, 1. Refresh paints immediately instead of waiting
            // for a later paint message.
            PictureBoxGears.Image = _GearsAnimation[_GearsAnimationIndex];
            PictureBoxGears.Refresh();

            // Elapsed time
            var elapsed = DateTime.UtcNow - _ScrapingStart;
            // Truncating to whole seconds and comparing with the last shown value means the label
            // is rewritten at most once per second, however often the timer ticks.
            var elapsedseconds = (int)elapsed.TotalSeconds;
            if (_ScrapingElapsedSeconds != elapsedseconds)
            {
                // Past one day the day count is prepended, so 1 day 2 h 3 min 4 s shows as
                // 1:02:03:04, while 2 h 3 min 4 s shows as 02:03:04.
                LabelElapsedValue.Text = elapsed.TotalDays >= 1 ?
                    elapsed.ToString(@"d\:hh\:mm\:ss") :
                    elapsed.ToString(@"hh\:mm\:ss");
                LabelElapsedValue.Refresh();
                _ScrapingElapsedSeconds = elapsedseconds;
            }
        }

        /// <summary>
        /// Reset display of window when a scraping starts 
        /// </summary>
        private void InitializeScrapingDisplay()
        {
            // Deactivate system selection 
            PanelLeftPan.Enabled = false;

            // Re-initialize counters
            // String scraping started
            _ScrapingStart = DateTime.UtcNow;
            // Starting at 0 means a tick in the first second sees no change, so the elapsed label
            // keeps its placeholder until one full second has passed.
            _ScrapingElapsedSeconds = 0;
            // Counters ints
            _StatisticsTotalMediaFound =
                _StatisticsTotalMediaRequests =
                    _StatisticsErrors =
                        _StatisticsGameFound =
                            _StatisticsGameFavorite =
                                _StatisticsGameHidden =
                                    _StatisticsGameNotFound =
                                        _StatisticsHttpRequest =
                                            _StatisticsDownloadedMedia =
                                                _StatisticsSavedMedia = 0;
            // Labels are reset to match the counters just zeroed. The statistic handlers below add
            // to these counters rather than set them, so without this reset totals would carry
            // over from the previous run.
            LabelErrorsValue.Text = LabelScrapedGamesValue.Text = LabelFavoriteGamesValue.Text =
                LabelHiddenGamesValue.Text =
                    LabelGameNotFoundValue.Text =
                        LabelRequestsValue.Text =
                            LabelDownloadedMediaValue.Text =
                                LabelSavedMediaValue.Text = "0";
            // The estimated time stays at this placeholder until NotifyGameProgression reports a
            // first processed game.
            LabelElapsedValue.Text = LabelEstimatedTimeValue.Text = "--:--:--";
            ProgressBarMediaFoundPercent.Text = "0%";

            // Display scraping in progress panel
            PanelScrapingInProgress.BringToFront();

            // Activate timer for gears animation and stats
            _Timer.Enable();

            // Update button CS UI
            UpdateScrapButton();
        }

        /// <summary>
        /// Called from NotifyScraperState for both Completed and Aborted. It stops the timer,
        /// clears the taskbar and re-enables the window, but leaves the scraping panel in front;
        /// returning to the settings panel is done by FinalizeScrapingDisplayManual.
        /// </summary>
        private void FinalizeScrapingDisplayAuto()
        {
            // Scraping has stop automaticaly for some reason 
            // Reset task bar icon
            try
            {
                // Taskbar progress is only touched when not running under Mono, and any exception
                // from it is swallowed so the remaining cleanup still runs.
                if (Helper.IsNotMono)
                    TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress, Handle);
            }
            catch
            {
            }

            // Enable window
            Enabled = true;

            // Play sound ?
            if (_Manager.Configuration.Sound)
            {
                // The sound is started from a thread-pool task so this method returns straight
                // away to the UI thread; SoundPlayer.Play itself also plays asynchronously.
                Task.Run(() =>
                {
                    var player = new SoundPlayer(Resources.ff7theme);
                    player.Play();
                });
            }

            // Deactivate timer for gears animation
            _Timer.Disable();

            // Update button UI
            UpdateScrapButton();
        }

        /// <summary>
        /// Returns the window to its idle layout. It highlights again the system held in
        /// _OriginalUniqueId, since NotifyWorkingOnSystem may have moved the highlight during the
        /// run, then unlocks the system list and shows the settings panel.
        /// </summary>
        private void FinalizeScrapingDisplayManual()
        {
            // Scrapping aborted by user
            ActivateSystemButton(_OriginalUniqueId);
            PanelLeftPan.Enabled = true;

            // Display configuration triggers
            PanelSettings.BringToFront();

            // Empty progress bar
            EmptyProgressBar();
        }

        /// <summary>
        /// Scans the system list for flip-flop buttons whose Tag is a RetroSystem with the given
        /// id. Every match is pushed and passed to ButtonSystemClick with null event args, so that
        /// handler receives a null EventArgs here. If no button matches, nothing changes.
        /// </summary>
        private void ActivateSystemButton(Guid uniqueid)
        {
            foreach (var control in PanelSystemListInner.Controls)
            {
                // Other control types are skipped so the cast below only sees flip-flop buttons. A
                // button whose Tag is not a RetroSystem yields a null system and is skipped by the
                // test that follows.
                if (!(control is MaterialFlatFlipFlopButton))
                    continue;
                var button = control as MaterialFlatFlipFlopButton;
                var system = button.Tag as RetroSystem;
                if (system != null && system.UniqueId == uniqueid)
                {
                    // Hightlight system
                    button.Pushed = true;
                    // The click handler is called directly, so whatever it does on selection
                    // happens here as well as the visual push.
                    ButtonSystemClick(button, null);
                }
            }
        }
        #endregion

        // Asynchronous reporting from generic thread alongside normal reporting
        #region IMessageBoardLogger implementations
        /// <summary>
        /// Display colored log
        /// </summary>
        /// <param name="messages">Text with specified color kind</param>
        private void Log(List<KeyValuePair<string, Style>> messages)
        {
            // Thread unsafe
            FastColoredTextBoxLogging.BeginUpdate();
            // The two BeginUpdate calls hold back redraw and selection updates during the append.
            // They must stay paired with the two EndUpdate calls at the end of the method, closed
            // in reverse order.
            FastColoredTextBoxLogging.Selection.BeginUpdate();
            // A copy is kept because the live Selection object is the one that moves while text is
            // appended.
            var userSelection = FastColoredTextBoxLogging.Selection.Clone();

            // Attach requested style
            FastColoredTextBoxLogging.TextSource.CurrentTB = FastColoredTextBoxLogging;
            // All messages are appended inside one update block, so the box repaints once for the
            // whole batch rather than once per message.
            foreach (var message in messages)
                FastColoredTextBoxLogging.AppendText(message.Key, message.Value);

            // User selection might be moved if 
            // a) user select text manually
            // b) while not enough text is populated in text box so it is always moving to beginning (nothing is wrong)
            // So we restore user selection prior edition
            if (!userSelection.IsEmpty ||
                userSelection.Start.iLine < FastColoredTextBoxLogging.LinesCount - 2)
            {
                // iChar member is not reset so this allow normal and multiple selection 
                FastColoredTextBoxLogging.Selection.Start = userSelection.Start;
                FastColoredTextBoxLogging.Selection.End = userSelection.End;
            }

            // Jump to end of stream
            FastColoredTextBoxLogging.GoEnd();

            // Unlock back
            FastColoredTextBoxLogging.Selection.EndUpdate();
            // The outer update is closed last, matching the order in which the updates were begun.
            FastColoredTextBoxLogging.EndUpdate();
        }

        /// <summary>
        /// Display log with specified color
        /// </summary>
        /// <param name="text">Text log</param>
        /// <param name="style">Color style</param>
        private void Log(string text, Style style)
        {
            // Thread unsafe
            FastColoredTextBoxLogging.BeginUpdate();
            // Single-message counterpart of the list overload above, with the same update pairing,
            // saved selection, restore test and jump to the end; a change to one body likely
            // belongs in both.
            FastColoredTextBoxLogging.Selection.BeginUpdate();
            var userSelection = FastColoredTextBoxLogging.Selection.Clone();

            // Attach requested style
            FastColoredTextBoxLogging.TextSource.CurrentTB = FastColoredTextBoxLogging;
            FastColoredTextBoxLogging.AppendText(text, style);

            // User selection might be moved if 
            // a) user select text manually
            // b) while not enough text is populated in text box so it is always moving to beginning (nothing is wrong)
            // So we restore user selection prior edition
            if (!userSelection.IsEmpty ||
                userSelection.Start.iLine < FastColoredTextBoxLogging.LinesCount - 2)
            {
                // iChar member is not reset so this allow normal and multiple selection 
                FastColoredTextBoxLogging.Selection.Start = userSelection.Start;
                FastColoredTextBoxLogging.Selection.End = userSelection.End;
            }

            // Jump to end of stream
            FastColoredTextBoxLogging.GoEnd();

            // Unlock back
            FastColoredTextBoxLogging.Selection.EndUpdate();
            FastColoredTextBoxLogging.EndUpdate();
        }
        #endregion

        #region Helper Routines
        /// <summary>
        /// Only called from NotifyGameProgression after it has checked that lastFileProcessed is
        /// not 0. The remaining time is the average milliseconds per processed file times the files
        /// left, multiplied by 10000 to turn milliseconds into TimeSpan ticks.
        /// </summary>
        private void ComputeRemainingTime(int lastFileProcessed, int totalFileToProcess)
        {
            // Compute remaining time based on current inner task
            var elapsed = (DateTime.UtcNow - _ScrapingStart).TotalMilliseconds;
            // Estimating lower on par side because of console optimisation
            var remaining = (long)(elapsed / lastFileProcessed * (totalFileToProcess - lastFileProcessed) * 10000);
            // Example: 10 s elapsed after 20 of 100 files gives 10000 / 20 * 80 = 40000 ms, or
            // 400000000 ticks, shown as 00:00:40.
            var estimated = new TimeSpan(remaining);
            LabelEstimatedTimeValue.Text = estimated.TotalDays >= 1 ?
                estimated.ToString(@"d\:hh\:mm\:ss") :
                estimated.ToString(@"hh\:mm\:ss");
            LabelEstimatedTimeValue.Refresh();
        }

        /// <summary>
        /// Rebuilds one ScrapEngineStatus row per slot, with slots beyond workEngines drawn as
        /// unavailable and given a tooltip. The array length is the upper bound that the
        /// IGameReporting handlers check before touching a slot.
        /// </summary>
        private void InitializeScrapEnginesControls(int workEngines)
        {
            // Clear all controls
            PanelScrapingEngines.Controls.Clear();
            // Display 10 engine slots, or 15 when more work engines are available
            int renderingEngines = workEngines;
            // Any count below 10 renders 10 slots and any count of 10 or more renders 15. For
            // example, 4 engines give 4 waiting rows and 6 unavailable ones, while 20 engines give
            // 15 rows and leave engines 16 to 20 without a row.
            if (renderingEngines < 10)
                renderingEngines = 10;
            else
                renderingEngines = 15;
            // Integer division: a 300-pixel panel with 10 slots gives 30-pixel rows, each placed
            // at index*30+1 with height 28, leaving a gap between rows.
            var height = PanelScrapingEngines.Height / renderingEngines;
            // multi line
            _ScrapEngineStates = new ScrapEngineStatus[renderingEngines];
            for (int index = _ScrapEngineStates.Length - 1; index >= 0; --index)
            {
                // Displayed numbers are 1-based, while the array index, which the engine callbacks
                // also use, is 0-based.
                _ScrapEngineStates[index] = new ScrapEngineStatus(index + 1,
                    index < workEngines ? ScrapEngineStatus.EngineState.Wait : ScrapEngineStatus.EngineState.NotAvailable,
                    SkinManager.Theme)
                {
                    Left = 0,
                    Top = index * height + 1,
                    Width = PanelScrapingEngines.Width,
                    Height = height - 2,
                    Text = index < workEngines ?
                            Resources.MainWindow_InitializeScrapEnginesControls_Idle :
                            Resources.MainWindow_InitializeScrapEnginesControls_NotAvailable,
                };
                // The same control object is kept in the array and shown in the panel, so the
                // handlers below change what is displayed by changing the array element.
                PanelScrapingEngines.Controls.Add(_ScrapEngineStates[index]);
                if (index >= workEngines)
                {
                    // Attach tooltip to entire control
                    var tooltip = new ToolTip()
                    {
                        AutoPopDelay = 5000,
                        InitialDelay = 1000,
                        ReshowDelay = 500,
                        ShowAlways = true
                    };
                    // Set up the ToolTip text for the unavailable engine
                    tooltip.SetToolTip(
                        _ScrapEngineStates[index],
                        Resources.MainWindow_InitializeScrapEnginesControls_YouCanUnlockMoreEnginesByContributingAndOrSharingOnScreenScraperFr);
                }
            }
            // Invalidate queues a repaint of the panel with its new rows.
            PanelScrapingEngines.Invalidate();
        }
        #endregion

        #region IGlobalReporting implementations
        /// <summary>
        /// Each interface handler from here on starts the same way. Off the UI thread, it passes
        /// its interface type, its member name as a string and its arguments to
        /// UIThreadCommunication, then returns; only calls already on the UI thread run the body.
        /// The string has to match the member name.
        /// </summary>
        void IGlobalReporting.NotifyWorkEngine(int workEngines)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGlobalReporting), "NotifyWorkEngine", workEngines);
                return;
            }

            // Replaces the engine rows and their array, so per-engine notifications that follow
            // work against the rows created here.
            InitializeScrapEnginesControls(workEngines);
        }

        /// <summary>
        /// Moves the highlight to the system being processed through ActivateSystemButton, which
        /// also runs that button's click handler.
        /// </summary>
        void IGlobalReporting.NotifyWorkingOnSystem(Guid uniqueid)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGlobalReporting), "NotifyWorkingOnSystem", uniqueid);
                return;
            }

            // Optionally hightlight system during progression
            ActivateSystemButton(uniqueid);
        }

        void IGlobalReporting.NotifyGameProgression(int lastFileProcessed, int totalFileToProcess)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGlobalReporting), "NotifyGameProgression", lastFileProcessed, totalFileToProcess);
                return;
            }
            // A count of 0 means only the total is known. The label shows how many games were
            // found, while the progress bar, remaining time and taskbar are left untouched, so
            // ComputeRemainingTime never sees 0 processed files.
            if (lastFileProcessed == 0)
            {
                LabelScrapingGameCount.Text = string.Format(Resources.MainWindow_IGlobalReporting_NotifyGameProgression_GamesFound0, totalFileToProcess);
            }
            else
            {
                LabelScrapingGameCount.Text = string.Format(Resources.MainWindow_IGlobalReporting_NotifyGameProgression_Game01, lastFileProcessed, totalFileToProcess);
                ProgressBarScrappingGames.Maximum = totalFileToProcess;
                ProgressBarScrappingGames.Value = lastFileProcessed;
                // Compute remaining time
                ComputeRemainingTime(lastFileProcessed, totalFileToProcess);
                // Update Task Bar icon
                if (Helper.IsNotMono && _ScrapingState == ScrapingState.Scraping)
                {
                    // Game progress goes to the taskbar only in the Scraping state. The taskbar
                    // turns to the error state as soon as any error has been counted, including
                    // Error messages logged through IStringLogger.
                    TaskbarManager.Instance.SetProgressState(
                        _StatisticsErrors == 0 ? TaskbarProgressBarState.Normal : TaskbarProgressBarState.Error,
                        Handle);
                    TaskbarManager.Instance.SetProgressValue(lastFileProcessed, totalFileToProcess, Handle);
                }
            }
        }

        void IGlobalReporting.NotifySystemProgression(int lastSystemProcessed, int totalSystemToProcess)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGlobalReporting), "NotifySystemProgression", lastSystemProcessed, totalSystemToProcess);
                return;
            }
            LabelScrapingSystemCount.Text = string.Format(Resources.MainWindow_IGlobalReporting_NotifySystemProgression_System01, lastSystemProcessed, totalSystemToProcess);
            ProgressBarScrapingSystems.Maximum = totalSystemToProcess;
            ProgressBarScrapingSystems.Value = lastSystemProcessed;
            // Update Task Bar icon
            if (Helper.IsNotMono && _ScrapingState == ScrapingState.Checking)
            {
                // System progress goes to the taskbar only in the Checking state, so game and
                // system progress are shown there in different phases.
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal, Handle);
                TaskbarManager.Instance.SetProgressValue(lastSystemProcessed, totalSystemToProcess, Handle);
            }
        }


        /// <summary>
        /// The state is stored before the switch so the timer, the taskbar updates and the closing
        /// logic see the new value. Only Starting, Completed and Aborted change the display; any
        /// other state just updates the field.
        /// </summary>
        void IGlobalReporting.NotifyScraperState(ScrapingState state)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGlobalReporting), "NotifyScraperState", state);
                return;
            }

            // Update internal state
            _ScrapingState = state;

            // Display infos properly
            switch (state)
            {
                case ScrapingState.Starting:
                    InitializeScrapingDisplay();
                    break;

                case ScrapingState.Completed:
                case ScrapingState.Aborted:
                    FinalizeScrapingDisplayAuto();
                    break;
            }
        }
        #endregion

        #region IAccurateTimerCallback implementations
        /// <summary>
        /// Timer ticks go through the same UI-thread check as the scraper callbacks before driving
        /// the gear animation.
        /// </summary>
        void IAccurateTimerCallback.AccurateTimerTick(object source)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IAccurateTimerCallback), "AccurateTimerTick", source);
                return;
            }

            TimerGearAnimation();
        }
        #endregion

        // Synchronous reporting from generic thread to main UI
        #region IGameReporting implementations
        void IGameReporting.NotifyStartNewGame(int scrapengineindex, string filename)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "NotifyStartNewGame", scrapengineindex, filename);
                return;
            }

            // Only the upper bound is checked, so an index beyond the rendered rows, such as the
            // 16th engine when 15 rows exist, is ignored.
            if (scrapengineindex < _ScrapEngineStates.Length)
            {
                _ScrapEngineStates[scrapengineindex].Text = filename;
                _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.Start;
                // Repaint is forced only when _ForceRefresh is set; otherwise the row shows its
                // new text and state on a later paint.
                if (_ForceRefresh)
                    _ScrapEngineStates[scrapengineindex].Refresh();
            }
        }

        void IGameReporting.NotifyHashingFile(int scrapengineindex)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "NotifyHashingFile", scrapengineindex);
                return;
            }

            if (scrapengineindex < _ScrapEngineStates.Length)
            {
                // The new state overwrites whatever the slot showed, without checking the previous
                // state.
                _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.Hash;
                if (_ForceRefresh)
                    _ScrapEngineStates[scrapengineindex].Refresh();
            }
        }

        void IGameReporting.NotifyRequestingScreenScraper(int scrapengineindex)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "NotifyRequestingScreenScraper", scrapengineindex);
                return;
            }

            if (scrapengineindex < _ScrapEngineStates.Length)
            {
                _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.WebRequest;
                if (_ForceRefresh)
                    _ScrapEngineStates[scrapengineindex].Refresh();
            }
        }

        void IGameReporting.NotifyRequestingMedia(int scrapengineindex, int mediaindex, int mediatotal)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "NotifyRequestingMedia", scrapengineindex, mediaindex, mediatotal);
                return;
            }

            if (scrapengineindex < _ScrapEngineStates.Length)
            {
                // The media position and total are assigned to the row before its state switches
                // to DownloadMedia.
                var engine = _ScrapEngineStates[scrapengineindex];
                engine.MediaProgressionTotal = mediatotal;
                engine.MediaProgressionIndex = mediaindex;
                engine.State = ScrapEngineStatus.EngineState.DownloadMedia;
                if (_ForceRefresh)
                    engine.Refresh();
            }
        }

        void IGameReporting.NotifySavingAll(int scrapengineindex)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "NotifySavingAll", scrapengineindex);
                return;
            }

            if (scrapengineindex < _ScrapEngineStates.Length)
            {
                _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.SaveAll;
                if (_ForceRefresh)
                    _ScrapEngineStates[scrapengineindex].Refresh();
            }
        }

        void IGameReporting.NotifyStopGame(int scrapengineindex)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "NotifyStopGame", scrapengineindex);
                return;
            }

            if (scrapengineindex < _ScrapEngineStates.Length)
            {
                // Text goes back to the same idle resource string used at creation, so a finished
                // slot looks like one that has not started.
                _ScrapEngineStates[scrapengineindex].Text = Resources.MainWindow_InitializeScrapEnginesControls_Idle;
                _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.Wait;
                if (_ForceRefresh)
                    _ScrapEngineStates[scrapengineindex].Refresh();
            }
        }

        void IGameReporting.StatisticIncreaseMediaFoundPercent(int mediafound, int mediatotal)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "StatisticIncreaseMediaFoundPercent", mediafound, mediatotal);
                return;
            }

            // Both totals accumulate over the whole run, so the percentage covers all media so
            // far, not just the last game.
            _StatisticsTotalMediaRequests += mediatotal;
            _StatisticsTotalMediaFound += mediafound;
            // If no media has been requested yet, the percentage is taken as 0.
            var percent = _StatisticsTotalMediaRequests == 0 ? 0.0 : (double)_StatisticsTotalMediaFound / (double)_StatisticsTotalMediaRequests;
            // The bar works in hundredths of a percent: 37 found of 50 requested gives 0.74, a bar
            // value of 7400 out of 10000, and the text 74.00%.
            var value = (int)(percent * 10000); // Percent display in performed in /100 (need .00 accuracy)
            // Kind of autoinit
            if (ProgressBarMediaFoundPercent.Maximum != 10000)
                ProgressBarMediaFoundPercent.Maximum = 10000;
            // Text and value are written only when the bar position changes, so calls that leave
            // the ratio unchanged cause no repaint.
            if (ProgressBarMediaFoundPercent.Value != value)
            {
                ProgressBarMediaFoundPercent.Text = percent.ToString("###.00%");
                ProgressBarMediaFoundPercent.Value = value;
            }
        }

        void IGameReporting.StatisticIncreaseTotalHttpRequest(int count)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "StatisticIncreaseTotalHttpRequest", count);
                return;
            }

            // The statistic handlers from here on share one shape: add count to a counter zeroed
            // by InitializeScrapingDisplay, show the new total in its label, and repaint at once
            // only when _ForceRefresh is set.
            _StatisticsHttpRequest += count;
            LabelRequestsValue.Text = _StatisticsHttpRequest.ToString();
            if (_ForceRefresh)
                LabelRequestsValue.Refresh();
        }

        void IGameReporting.StatisticIncreaseGameFound(int count)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "StatisticIncreaseGameFound", count);
                return;
            }

            _StatisticsGameFound += count;
            LabelScrapedGamesValue.Text = _StatisticsGameFound.ToString();
            if (_ForceRefresh)
                LabelScrapedGamesValue.Refresh();
        }

        void IGameReporting.StatisticIncreaseGameFavorite(int count)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "StatisticIncreaseGameFavorite", count);
                return;
            }

            _StatisticsGameFavorite += count;
            LabelFavoriteGamesValue.Text = _StatisticsGameFavorite.ToString();
            if (_ForceRefresh)
                LabelFavoriteGamesValue.Refresh();
        }

        void IGameReporting.StatisticIncreaseGameHidden(int count)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "StatisticIncreaseGameHidden", count);
                return;
            }

            _StatisticsGameHidden += count;
            LabelHiddenGamesValue.Text = _StatisticsGameHidden.ToString();
            if (_ForceRefresh)
                LabelHiddenGamesValue.Refresh();
        }

        void IGameReporting.StatisticIncreaseGameNotFound(int count)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "StatisticIncreaseGameNotFound", count);
                return;
            }

            _StatisticsGameNotFound += count;
            LabelGameNotFoundValue.Text = _StatisticsGameNotFound.ToString();
            if (_ForceRefresh)
                LabelGameNotFoundValue.Refresh();
        }

        void IGameReporting.StatisticIncreaseErrors(int count)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "StatisticIncreaseErrors", count);
                return;
            }

            // Besides its label, this counter decides the taskbar error state in
            // NotifyGameProgression; IStringLogger.Log also adds one here for every Error message.
            _StatisticsErrors += count;
            LabelErrorsValue.Text = _StatisticsErrors.ToString();
            if (_ForceRefresh)
                LabelErrorsValue.Refresh();
        }

        void IGameReporting.StatisticIncreaseDownloadedMedia(int count)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "StatisticIncreaseDownloadedMedia", count);
                return;
            }

            _StatisticsDownloadedMedia += count;
            LabelDownloadedMediaValue.Text = _StatisticsDownloadedMedia.ToString();
            if (_ForceRefresh)
                LabelDownloadedMediaValue.Refresh();
        }

        void IGameReporting.StatisticIncreaseSavedMedia(int count)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "StatisticIncreaseSavedMedia", count);
                return;
            }

            _StatisticsSavedMedia += count;
            LabelSavedMediaValue.Text = _StatisticsSavedMedia.ToString();
            if (_ForceRefresh)
                LabelSavedMediaValue.Refresh();
        }

        void IGameReporting.DisplayReportRandomScrapedPicture(Image image)
        {
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IGameReporting), "DisplayReportRandomScrapedPicture", image);
                return;
            }
            // Pictures rotate through the three sample boxes, so each new image replaces the one
            // shown longest. A _NextImageSlot of 2 fills the third box and wraps back to 0.
            switch (_NextImageSlot)
            {
                case 0:
                    PictureBoxScrapSample1.Image = image;
                    PictureBoxScrapSample1.Refresh();
                    break;
                case 1:
                    PictureBoxScrapSample2.Image = image;
                    PictureBoxScrapSample2.Refresh();
                    break;
                case 2:
                    PictureBoxScrapSample3.Image = image;
                    PictureBoxScrapSample3.Refresh();
                    break;
            }
            _NextImageSlot = (_NextImageSlot + 1) % 3;
        }
        #endregion

        #region IMessageBoardLogger implementations
        /// <summary>
        /// Picks a colored style by LogType, and Error messages are also counted once in the error
        /// statistics. Any LogType not listed throws NotImplementedException.
        /// </summary>
        void IStringLogger.Log(string message, LogType type)
        {
            // Affect change only if there is something to update
            if (InvokeRequired)
            {
                UIThreadCommunication.CallControlInterfaceThreadSafe(this, typeof(IStringLogger), "Log", message, type);
                return;
            }
            // Append empty message works but put cursor at first line position (not very user friendly)
            // To avoid unexpected behaviour we add a new line at the end of all message that does not terminate with the new line token
            if (!message.EndsWith(Environment.NewLine))
                message += Environment.NewLine;

            // Depending of LogType, fill board with appropriated color
            switch (type)
            {
                case LogType.Trace:
                    Log(message, _StyleVerbose);
                    break;

                case LogType.Exception:
                    Log(message, _StyleException);
                    break;

                case LogType.Info:
                    Log(message, _StyleInformation);
                    break;

                case LogType.Warning:
                    Log(message, _StyleWarning);
                    break;

                case LogType.Error:
                    // Alter stats because Scrapper.Log just sent message to FastColoredTextBox as an internal part of scrapping process
                    ((IGameReporting)this).StatisticIncreaseErrors(1);
                    Log(message, _StyleError);
                    break;

                default:
                    throw new NotImplementedException();
            }
            // Refresh after the append so the new text is painted at once rather than on a later
            // paint.
            FastColoredTextBoxLogging.Refresh();
        }
        #endregion

        #region Form events
        /// <summary>
        /// A window taller than its screen's working area is shrunk to fit. For example, a
        /// 1200-pixel window on a 1040-pixel working area becomes 1040 high, is moved up if its
        /// bottom overshoots, and has its top clamped at 0. MainWindow_Resize is then called with
        /// null args to lay out the panels at the final size.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            // Check form position on startup
            // Reducing window height in order to laid off maximum welcome window content up to working area
            var workingArea = Screen.FromControl(this).WorkingArea;

            if (Height > workingArea.Height)
            {
                Height = workingArea.Height;
                if (Bottom > workingArea.Bottom)
                    Top -= Bottom - workingArea.Bottom;
                if (Top < 0)
                    Top = 0;
            }

            // Force standard finction knowledge
            UpdateScrapButton();

            // Update UI variable
            InitializeSystemDisplay(_Manager.Configuration);

            // Rebuild panel graphics
            MainWindow_Resize(this, null);
        }

        /// <summary>
        /// Closing during Starting, Checking or Scraping asks the manager to abort the run; in any
        /// other state the form closes without an abort request. The close itself is never
        /// cancelled here.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_ScrapingState == ScrapingState.Starting)
            {
                _Manager.AbortScrapping();
            }
            else if (_ScrapingState == ScrapingState.Checking)
            {
                _Manager.AbortScrapping();
            }
            else if (_ScrapingState == ScrapingState.Scraping)
            {
                _Manager.AbortScrapping();
            }
        }
        #endregion
    }
}
