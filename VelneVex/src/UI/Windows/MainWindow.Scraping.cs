/*
 * Drives the main window's side of a scraping run: starting, aborting and closing it from one
 * button, and showing live progress reported by the scraping manager. The manager calls back
 * through the IGlobalReporting, IGameReporting and IAccurateTimerCallback members, often from
 * worker threads, and each callback re-dispatches itself onto the UI thread before touching
 * controls. The shared _ScrapingState is set by NotifyScraperState and read by the button handler,
 * the gear animation and the taskbar updates. Initialize builds the display, Completed or
 * AbortedByUser finalizes it, and a later button click returns the window to the settings view.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using MaterialSkin;
using MaterialSkin.Controls;
using MonoTools;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Logging;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.Tooling;
using VelneVex.UI.Components;
using VelneVex.UI.Tools;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace VelneVex.UI.Windows
{
  public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
  {

    #region ScrapButton Complex Managing

    /// <summary>
    /// Single button whose action depends on _ScrapingState: in Idle it starts a run, while a run
    /// is active it asks for an abort, and once the run has ended it restores the settings view.
    /// UpdateScrapButton runs after every branch so the button reflects the new state.
    /// </summary>
    private void ButtonScrap_Click(object sender, EventArgs e)
    {
      switch (_ScrapingState)
      {
        case ScrapingState.Idle:
          // Remembered so that FinalizeScrapingDisplayManual can reselect this system, since
          // NotifyWorkingOnSystem moves the selection to each system while it is processed.
          _OriginalUniqueId = _CurrentSelectedSystem.UniqueId;
          // A SystemId of zero leads to two extra checks: at least one system must be configured,
          // and the user must confirm a long run; Cancel leaves the state Idle.
          if (_CurrentSelectedSystem.SystemId == 0)
          {
            if (_Manager.Configuration.Systems.Count == 0)
            {
              PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ButtonScrap_Click_NoSystemToScrape, Properties.Resources.MainWindow_ButtonScrap_Click_NoSystemConfiguredYouShouldRunTheWizardOrAddAtLeastOneSystemManually
                , MessageBoxButtons.OK, MessageBoxIcon.Error);
              return;
            }
            if (PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ButtonScrap_Click_ScrapAllSystems, Properties.Resources.MainWindow_ButtonScrap_Click_ScrapingAllSystemsMayTakeALongWhileRNContinue
                                  , MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
          }
          // Returns without starting when CheckMandatoryMediaAreSelected reports false.
          if (_Manager.CheckMandatoryMediaAreSelected(this) == false) return;
          _Manager.StartScrapping(new[] { _CurrentSelectedSystem }, this, this);
          break;
        case ScrapingState.Initialize:
        case ScrapingState.Scraping:
        case ScrapingState.Process:
          // The whole form stays disabled until the manager reports AbortedByUser or Completed,
          // when FinalizeScrapingDisplayAuto sets Enabled back to true.
          Enabled = false;
          _Manager.AbortScrapping();
          break;
        case ScrapingState.AbortedByUser:
        // A finished run keeps its statistics panel visible until this click; only then is the
        // state reset to Idle locally.
        case ScrapingState.Completed:
          FinalizeScrapingDisplayManual();
          _ScrapingState = ScrapingState.Idle;
          break;
      }
      UpdateScrapButton();
    }

    #endregion

    #region Timer based animation

    /// <summary>
    /// Runs on each accurate-timer tick. The range test uses the enum's underlying values, so it
    /// covers Initialize, Scraping and any member whose value lies between them.
    /// </summary>
    private void TimerGearAnimation()
    {
      if (_ScrapingState >= ScrapingState.Initialize && _ScrapingState <= ScrapingState.Scraping)
      {
        _GearsAnimationIndex++;
        // Wraps the frame index back to zero so the gear images loop.
        if (_GearsAnimationIndex >= _GearsAnimation.Length) _GearsAnimationIndex = 0;
        PictureBoxGears.Image = _GearsAnimation[_GearsAnimationIndex];
        PictureBoxGears.Refresh();
        TimeSpan timespan = DateTime.UtcNow - _ScrapingStart;
        int seconds = (int)timespan.TotalSeconds;
        // The gear advances on every tick, but the elapsed label is rewritten only when the
        // whole-second count changes. For example, ticks at 3.1 s and 3.6 s give one update.
        if (_ScrapingElapsedSeconds != seconds)
        {
          // Durations of a day or more get a leading day field, so 26 hours shows as "1:02:00:00".
          LabelElapsedValue.Text = ((int)timespan.TotalDays >= 1) ? timespan.ToString(@"d\:hh\:mm\:ss") : timespan.ToString(@"hh\:mm\:ss");
          LabelElapsedValue.Refresh();
          _ScrapingElapsedSeconds = seconds;
        }
      }
    }

    #endregion

    #region Display management

    /// <summary>
    /// Called when the manager reports Initialize. It locks the system list, zeroes every counter
    /// for the new run, reads the current request usage and starts the animation timer.
    /// </summary>
    private void InitializeScrapingDisplay()
    {
      PanelLeftPan.Enabled = false;

      _ScrapingStart = DateTime.UtcNow;
      _ScrapingElapsedSeconds = 0;
      _StatisticsTotalMediaFound = 0;
      _StatisticsTotalMediaRequests = 0;
      _StatisticsErrors = 0;
      _StatisticsCache = 0;
      _StatisticsGameFound = 0;
      _StatisticsGameFavorite = 0;
      _StatisticsGameHidden = 0;
      _StatisticsGameNotFound = 0;
      _StatisticsDownloadedMedia = 0;
      _StatisticsSavedMedia = 0;

      string text;
      LabelScrapedGamesValue.Text = text = LabelFavoriteGamesValue.Text = LabelHiddenGamesValue.Text = LabelGameNotFoundValue.Text = LabelErrorsValue.Text = LabelCachedValue.Text = LabelSavedMediaValue.Text = LabelDownloadedMediaValue.Text = "0";
      LabelErrorsValue.Text = LabelScrapedGamesValue.Text = LabelFavoriteGamesValue.Text = LabelHiddenGamesValue.Text = LabelGameNotFoundValue.Text = text;

      _StatisticsHttpRequest = _Manager.GetCurrentRequests();
      // Item1 is the used request count and Item2 the limit. Only Item1 is increased later, by
      // StatisticIncreaseTotalHttpRequest.
      LabelRequestsValue.Text = _StatisticsHttpRequest.Item1 + " / " + NumberHelper.FormatLargeNumber(_StatisticsHttpRequest.Item2, 1);

      LabelElapsedValue.Text = LabelEstimatedTimeValue.Text = @"--:--:--";

      ProgressBarMediaFoundPercent.Text = @"0%";

      PanelScrapingInProgress.BringToFront();
      _Timer.Enable();
      UpdateScrapButton();
    }

    // To be called from UI Thread only!
    private void FinalizeScrapingDisplayAuto()
    {
      // Any exception from resetting the taskbar progress is swallowed, so the remaining
      // finalization still runs.
      try { if (Helper.IsNotMono) TaskbarHelper.SetStatus(Handle, TaskbarHelper.TaskbarProgressBarStatus.NoProgress); } catch (Exception) { }
      Enabled = true;
      // The sound plays from a thread-pool task, so this UI-thread method does not wait on it.
      if (_Manager.Configuration.Sound) Task.Run(() => { new SoundPlayer(Properties.Resources.ff7theme).Play(); });
      // Stopping the timer ends the gear animation and freezes the elapsed label at its last
      // value.
      _Timer.Disable();
      UpdateScrapButton();
    }

    /// <summary>
    /// Runs from the button after a run has ended. It reselects the system chosen before the run
    /// and brings the settings panel back.
    /// </summary>
    private void FinalizeScrapingDisplayManual()
    {
      ActivateSystemButton(_OriginalUniqueId);
      PanelLeftPan.Enabled = true;
      PanelSettings.BringToFront();
      EmptyProgressBar();
    }

    /// <summary>
    /// Every button in the system list whose RetroSystem tag has this UniqueId is pushed and
    /// clicked through ButtonSystemClick with null event args. A duplicate id therefore triggers
    /// more than one click.
    /// </summary>
    private void ActivateSystemButton(Guid uniqueid)
    {
      foreach (object ctrl in PanelSystemListInner.Controls)
      {
        if (ctrl is MaterialFlatFlipFlopButton button && button.Tag is RetroSystem system && system.UniqueId == uniqueid)
        {
          button.Pushed = true;
          ButtonSystemClick(button, null);
        }
      }
    }

    /// <summary>
    /// Appends several styled fragments inside one BeginUpdate/EndUpdate pair, so the box repaints
    /// once per batch rather than once per fragment. Both update pairs must stay balanced or the
    /// control stops redrawing.
    /// </summary>
    private void Log(List<KeyValuePair<string, Style>> messages)
    {
      FastColoredTextBoxLogging.BeginUpdate();
      FastColoredTextBoxLogging.Selection.BeginUpdate();
      // The caller's selection is cloned before appending and written back when it is non-empty or
      // begins more than two lines above the end.
      var userSelection = FastColoredTextBoxLogging.Selection.Clone();
      // Pointing the text source at this box before appending sends the new text to this control.
      FastColoredTextBoxLogging.TextSource.CurrentTB = FastColoredTextBoxLogging;
      foreach (var message in messages)
        FastColoredTextBoxLogging.AppendText(message.Key, message.Value);
      if (!userSelection.IsEmpty || userSelection.Start.iLine < FastColoredTextBoxLogging.LinesCount - 2)
      {
        FastColoredTextBoxLogging.Selection.Start = userSelection.Start;
        FastColoredTextBoxLogging.Selection.End = userSelection.End;
      }
      FastColoredTextBoxLogging.GoEnd();
      FastColoredTextBoxLogging.Selection.EndUpdate();
      FastColoredTextBoxLogging.EndUpdate();
    }

    /// <summary>
    /// Single-message form of the batched Log above, with the same selection handling.
    /// </summary>
    private void Log(string text, Style style)
    {
      FastColoredTextBoxLogging.BeginUpdate();
      FastColoredTextBoxLogging.Selection.BeginUpdate();
      var userSelection = FastColoredTextBoxLogging.Selection.Clone();
      FastColoredTextBoxLogging.TextSource.CurrentTB = FastColoredTextBoxLogging;
      FastColoredTextBoxLogging.AppendText(text, style);
      if (!userSelection.IsEmpty || userSelection.Start.iLine < FastColoredTextBoxLogging.LinesCount - 2)
      {
        FastColoredTextBoxLogging.Selection.Start = userSelection.Start;
        FastColoredTextBoxLogging.Selection.End = userSelection.End;
      }
      FastColoredTextBoxLogging.GoEnd();
      FastColoredTextBoxLogging.Selection.EndUpdate();
      FastColoredTextBoxLogging.EndUpdate();
    }

    /// <summary>
    /// Projects the remaining time from the average time per processed file. Example: 60000 ms for
    /// 10 of 40 files gives 6000 ms per file times 30 files, which is 180000 ms. Times 10000 ticks
    /// per millisecond, that shows "00:03:00". The only caller skips lastFileProcessed of zero, so
    /// the division always has a non-zero divisor.
    /// </summary>
    private void ComputeRemainingTime(int lastFileProcessed, int totalFileToProcess)
    {
      double elapsedTimeInMs = (DateTime.UtcNow - _ScrapingStart).TotalMilliseconds;
      var time = new TimeSpan((long)((elapsedTimeInMs / lastFileProcessed) * (totalFileToProcess - lastFileProcessed) * 10000));
      LabelEstimatedTimeValue.Text = (int)time.TotalDays >= 1 ? time.ToString(@"d\:hh\:mm\:ss") : time.ToString(@"hh\:mm\:ss");
      LabelEstimatedTimeValue.Refresh();
    }

    private void InitializeScrapEnginesControls(int workEngines)
    {
      PanelScrapingEngines.Controls.Clear();
      int engines = workEngines;
      // The panel always holds 10 or 15 slots, whatever the engine count. For example, 4 engines
      // gives 10 slots with indices 0 to 3 usable, and 12 engines gives 15 slots. More than 15
      // engines still gives 15 slots, all usable.
      if (engines < 10) engines = 10;
      else engines = 15;
      // Each slot gets an equal share of the panel height, with one pixel of margin above and
      // below. A 300-pixel panel with 10 slots places slot 3 at Top 91 with Height 28.
      int controlHeight = PanelScrapingEngines.Height / engines;
      _ScrapEngineStates = new ScrapEngineStatus[engines];
      for (int index = _ScrapEngineStates.Length - 1; index >= 0; index--)
      {
        PanelScrapingEngines.Controls.Add(_ScrapEngineStates[index] = new ScrapEngineStatus(index + 1, (index < workEngines) ? ScrapEngineStatus.EngineState.Wait : ScrapEngineStatus.EngineState.NotAvailable, SkinManager.Theme)
        {
          Left = 0,
          Top = index * controlHeight + 1,
          Width = PanelScrapingEngines.Width,
          Height = controlHeight - 2,
          Text = (index < workEngines) ? Properties.Resources.MainWindow_InitializeScrapEnginesControls_Idle : Properties.Resources.MainWindow_InitializeScrapEnginesControls_NotAvailable,
        });
        // Only unavailable slots get the tooltip text.
        if (index >= workEngines)
        {
          ToolTip tooltip = new ToolTip { AutoPopDelay = 5000, InitialDelay = 1000, ReshowDelay = 500, ShowAlways = true };
          tooltip.SetToolTip(_ScrapEngineStates[index], Properties.Resources.MainWindow_InitializeScrapEnginesControls_YouCanUnlockMoreEnginesByContributingAndOrSharingOnScreenScraperFr);
        }
      }
      PanelScrapingEngines.Invalidate();
    }

    #endregion

    #region Global Reporting

    /// <summary>
    /// Like every callback below, this first checks InvokeRequired. If it is called from another
    /// thread, it re-invokes the same interface member with the same arguments on the UI thread and
    /// returns, so control updates only happen on the UI thread.
    /// </summary>
    void IGlobalReporting.NotifyWorkEngine(int workEngines)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGlobalReporting), nameof(IGlobalReporting.NotifyWorkEngine), workEngines);
        return;
      }
      // Rebuilds the engine status slots, which sets the array that the per-game callbacks index
      // into.
      InitializeScrapEnginesControls(workEngines);
    }

    void IGlobalReporting.NotifyWorkingOnSystem(Guid uniqueid)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGlobalReporting), nameof(IGlobalReporting.NotifyWorkingOnSystem), uniqueid);
        return;
      }
      ActivateSystemButton(uniqueid);
    }

    void IGlobalReporting.NotifyGameProgression(int lastFileProcessed, int totalFileToProcess)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGlobalReporting), nameof(IGlobalReporting.NotifyGameProgression), lastFileProcessed, totalFileToProcess);
        return;
      }
      // Zero processed files means only the total is known. In that case just the found-games
      // label is set, and the progress bar and time estimate are left for later calls.
      if (lastFileProcessed == 0)
      {
        LabelScrapingGameCount.Text = string.Format(Properties.Resources.MainWindow_IGlobalReporting_NotifyGameProgression_GamesFound0, totalFileToProcess);
        return;
      }
      LabelScrapingGameCount.Text = string.Format(Properties.Resources.MainWindow_IGlobalReporting_NotifyGameProgression_Game01, lastFileProcessed, totalFileToProcess);
      // Maximum is set before Value so that a growing total never leaves Value above the bar's
      // range.
      ProgressBarScrappingGames.Maximum = totalFileToProcess;
      ProgressBarScrappingGames.Value = lastFileProcessed;
      ComputeRemainingTime(lastFileProcessed, totalFileToProcess);
      if (Helper.IsNotMono && _ScrapingState == ScrapingState.Scraping)
      {
        // The taskbar bar turns to error status once any error has been counted. It is updated
        // only in the Scraping state, and the system progression drives it in the Process state.
        TaskbarHelper.SetStatus(Handle, (_StatisticsErrors == 0) ? TaskbarHelper.TaskbarProgressBarStatus.Normal : TaskbarHelper.TaskbarProgressBarStatus.Error);
        TaskbarHelper.SetProgress(Handle, lastFileProcessed, totalFileToProcess);
      }
    }

    void IGlobalReporting.NotifySystemProgression(int lastSystemProcessed, int totalSystemToProcess)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGlobalReporting), nameof(IGlobalReporting.NotifySystemProgression), lastSystemProcessed, totalSystemToProcess);
        return;
      }
      LabelScrapingSystemCount.Text = string.Format(Properties.Resources.MainWindow_IGlobalReporting_NotifySystemProgression_System01, lastSystemProcessed, totalSystemToProcess);
      ProgressBarScrapingSystems.Maximum = totalSystemToProcess;
      ProgressBarScrapingSystems.Value = lastSystemProcessed;
      if (Helper.IsNotMono && _ScrapingState == ScrapingState.Process)
      {
        TaskbarHelper.SetStatus(Handle, TaskbarHelper.TaskbarProgressBarStatus.Normal);
        TaskbarHelper.SetProgress(Handle, lastSystemProcessed, totalSystemToProcess);
      }
    }

    /// <summary>
    /// Maps server status codes and internal 1001 to 1003 codes to dialogs. Codes 400, 404 and 429,
    /// and any unlisted code, do nothing. While one of these dialogs is open, _DialogDisplayed
    /// makes further calls return at once, so concurrent errors do not stack dialogs.
    /// </summary>
    public void NotifyError(int errorCode)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGlobalReporting), nameof(IGlobalReporting.NotifyError), errorCode);
        return;
      }
      if (_DialogDisplayed) return;
      DialogResult result;
      switch (errorCode)
      {
        case 400: break;
        case 401:
          // 401 aborts the run. The dialog differs by whether a login is configured, and with no
          // login Cancel opens the registration page in the browser.
          _Manager.AbortScrapping();
          if (_Manager.Configuration.ScreenScraperAccount.Login == "")
          {
            _DialogDisplayed = true;
            result = PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ServerError_Title, Properties.Resources.MainWindow_Error_NotLoggedIn, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            _DialogDisplayed = false;
            if (result == DialogResult.Cancel)
              new Process { StartInfo = { FileName = @"https://www.screenscraper.fr/membreinscription.php" } }.Start();
          }
          else
          {
            _DialogDisplayed = true;
            PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ServerError_Title, Properties.Resources.MainWindow_Error_InactiveUser, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            _DialogDisplayed = false;
          }
          break;
        // 403 aborts and offers the same registration page on Cancel.
        case 403:
          _Manager.AbortScrapping();
          _DialogDisplayed = true;
          result = PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ServerError_Title, Properties.Resources.MainWindow_Error_InvalidCredentials, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
          _DialogDisplayed = false;
          if (result == DialogResult.Cancel)
            new Process { StartInfo = { FileName = @"https://www.screenscraper.fr/membreinscription.php" } }.Start();
          break;
        case 404: break;
        case 423:
          _Manager.AbortScrapping();
          _DialogDisplayed = true;
          PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ServerError_Title, Properties.Resources.MainWindow_Error_ServerError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          _DialogDisplayed = false;
          break;
        case 426:
          _Manager.AbortScrapping();
          _DialogDisplayed = true;
          result = PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ServerError_Title, Properties.Resources.MainWindow_Error_InvalidVersion, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
          _DialogDisplayed = false;
          if (result == DialogResult.Cancel)
            new Process { StartInfo = { FileName = @"https://www.screenscraper.fr/membreinscription.php" } }.Start();
          break;
        case 429: break;
        // 430 aborts and shows the configured request limit in the message. Cancel opens the FAQ
        // page.
        case 430:
          _Manager.AbortScrapping();
          _DialogDisplayed = true;
          result = PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ServerError_Title, string.Format(Properties.Resources.MainWindow_Error_RatelimitRequests, _Manager.Configuration.ScreenScraperAccount.RequestsLimit), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
          _DialogDisplayed = false;
          if (result == DialogResult.Cancel)
            new Process { StartInfo = { FileName = @"https://www.screenscraper.fr/faq.php" } }.Start();
          break;
        case 431:
          _Manager.AbortScrapping();
          _DialogDisplayed = true;
          PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_ServerError_Title, Properties.Resources.MainWindow_Error_RatelimitKORequests, MessageBoxButtons.OK, MessageBoxIcon.Error);
          _DialogDisplayed = false;
          break;
        // The 1001 to 1003 codes show a mandatory-media message without aborting the run.
        case 1001:
          _DialogDisplayed = true;
          PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_Error_Title, string.Format(Properties.Resources.MainWindow_Error_MandatoryMediaRequired_Screenshot, ""), MessageBoxButtons.OK, MessageBoxIcon.Error);
          _DialogDisplayed = false;
          break;
        case 1002:
          _DialogDisplayed = true;
          PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_Error_Title, Properties.Resources.MainWindow_Error_MandatoryMediaRequired_Box, MessageBoxButtons.OK, MessageBoxIcon.Error);
          _DialogDisplayed = false;
          break;
        case 1003:
          _DialogDisplayed = true;
          PopupBox.ShowDialog(_Manager, Properties.Resources.MainWindow_Error_Title, Properties.Resources.MainWindow_Error_MandatoryMediaRequired_Logo, MessageBoxButtons.OK, MessageBoxIcon.Error);
          _DialogDisplayed = false;
          break;
      }
    }

    /// <summary>
    /// The state is stored before dispatching, so InitializeScrapingDisplay,
    /// FinalizeScrapingDisplayAuto and UpdateScrapButton all read the new value. Idle and any
    /// unlisted state only update the field.
    /// </summary>
    void IGlobalReporting.NotifyScraperState(ScrapingState state)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGlobalReporting), nameof(IGlobalReporting.NotifyScraperState), state);
        return;
      }
      _ScrapingState = state;
      switch (state)
      {
        case ScrapingState.Idle:
          break;
        case ScrapingState.AbortedByUser:
        case ScrapingState.Completed:
          FinalizeScrapingDisplayAuto();
          break;
        case ScrapingState.Initialize:
          InitializeScrapingDisplay();
          break;
      }

    }

    /// <summary>
    /// The timer's callback goes through the same UI-thread re-dispatch before animating the gears.
    /// </summary>
    void IAccurateTimerCallback.AccurateTimerTick(object source)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IAccurateTimerCallback), nameof(IAccurateTimerCallback.AccurateTimerTick), source);
        return;
      }
      TimerGearAnimation();
    }

    #endregion

    #region Game Reporting

    /// <summary>
    /// Each engine slot is driven as a small state machine: Start with the file name, then Hash,
    /// WebRequest, DownloadMedia and SaveAll, and finally back to Wait with the idle text. Indexes
    /// at or beyond the number of built slots are ignored.
    /// </summary>
    void IGameReporting.NotifyStartNewGame(int scrapengineindex, string filename)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGameReporting), nameof(IGameReporting.NotifyStartNewGame), scrapengineindex, filename);
        return;
      }
      if (scrapengineindex < _ScrapEngineStates.Length)
      {
        _ScrapEngineStates[scrapengineindex].Text = filename;
        _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.Start;
        // With _ForceRefresh set, the slot repaints immediately instead of waiting for the message
        // loop.
        if (_ForceRefresh) _ScrapEngineStates[scrapengineindex].Refresh();
      }
    }

    void IGameReporting.NotifyHashingFile(int scrapengineindex)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGameReporting), nameof(IGameReporting.NotifyHashingFile), scrapengineindex);
        return;
      }
      if (scrapengineindex < _ScrapEngineStates.Length)
      {
        _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.Hash;
        if (_ForceRefresh) _ScrapEngineStates[scrapengineindex].Refresh();
      }
    }

    void IGameReporting.NotifyRequestingScreenScraper(int scrapengineindex)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGameReporting), nameof(IGameReporting.NotifyRequestingScreenScraper), scrapengineindex);
        return;
      }
      if (scrapengineindex < _ScrapEngineStates.Length)
      {
        _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.WebRequest;
        if (_ForceRefresh) _ScrapEngineStates[scrapengineindex].Refresh();
      }
    }

    void IGameReporting.NotifyRequestingMedia(int scrapengineindex, int mediaindex, int mediatotal)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGameReporting), nameof(IGameReporting.NotifyRequestingMedia), scrapengineindex, mediaindex, mediatotal);
        return;
      }
      // The media counters are written before the DownloadMedia state, so the slot has both values
      // when it is redrawn.
      if (scrapengineindex < _ScrapEngineStates.Length)
      {
        ScrapEngineStatus scrapEngineStatus = _ScrapEngineStates[scrapengineindex];
        scrapEngineStatus.MediaProgressionTotal = mediatotal;
        scrapEngineStatus.MediaProgressionIndex = mediaindex;
        scrapEngineStatus.State = ScrapEngineStatus.EngineState.DownloadMedia;
        if (_ForceRefresh) scrapEngineStatus.Refresh();
      }
    }

    void IGameReporting.NotifySavingAll(int scrapengineindex)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGameReporting), nameof(IGameReporting.NotifySavingAll), scrapengineindex);
        return;
      }
      if (scrapengineindex < _ScrapEngineStates.Length)
      {
        _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.SaveAll;
        if (_ForceRefresh) _ScrapEngineStates[scrapengineindex].Refresh();
      }
    }

    void IGameReporting.NotifyStopGame(int scrapengineindex)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGameReporting), nameof(IGameReporting.NotifyStopGame), scrapengineindex);
        return;
      }
      if (scrapengineindex < _ScrapEngineStates.Length)
      {
        _ScrapEngineStates[scrapengineindex].Text = Properties.Resources.MainWindow_InitializeScrapEnginesControls_Idle;
        _ScrapEngineStates[scrapengineindex].State = ScrapEngineStatus.EngineState.Wait;
        if (_ForceRefresh) _ScrapEngineStates[scrapengineindex].Refresh();
      }
    }

    /// <summary>
    /// Keeps run-wide running totals and shows their ratio on a 0 to 10000 scale for two-decimal
    /// precision. For example, 3 found of 4 requested gives 0.75, so Value is 7500 and the text
    /// reads "75.00%".
    /// </summary>
    void IGameReporting.StatisticIncreaseMediaFoundPercent(int mediafound, int mediatotal)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGameReporting), nameof(IGameReporting.StatisticIncreaseMediaFoundPercent), mediafound, mediatotal);
        return;
      }
      _StatisticsTotalMediaRequests += mediatotal;
      _StatisticsTotalMediaFound += mediafound;
      double percent = ((double)_StatisticsTotalMediaFound / _StatisticsTotalMediaRequests);
      int max = (int)(percent * 10000);
      if (ProgressBarMediaFoundPercent.Maximum != 10000) ProgressBarMediaFoundPercent.Maximum = 10000;
      // The text and value are only touched when the scaled value actually changes.
      if (ProgressBarMediaFoundPercent.Value != max)
      {
        ProgressBarMediaFoundPercent.Text = percent.ToString(@"###.00%");
        ProgressBarMediaFoundPercent.Value = max;
      }
    }

    void IGameReporting.StatisticIncreaseTotalHttpRequest(int count)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGameReporting), nameof(IGameReporting.StatisticIncreaseTotalHttpRequest), count);
        return;
      }
      // Only the used count grows; the limit from the run's start is kept as it was.
      _StatisticsHttpRequest = (_StatisticsHttpRequest.Item1 + count, _StatisticsHttpRequest.Item2);
      LabelRequestsValue.Text = _StatisticsHttpRequest.Item1 + " / " + NumberHelper.FormatLargeNumber(_StatisticsHttpRequest.Item2, 1);
      if (_ForceRefresh) LabelRequestsValue.Refresh();
    }

    void IGameReporting.StatisticIncreaseCachedRequests(int count)
    {
      if (InvokeRequired)
      {
        this.CallControlInterfaceThreadSafe(typeof(IGameReporting), nameof(IGameReporting.StatisticIncreaseCachedRequests), count);
        return;
      }
      // Cached hits are a plain running total, reset to zero by InitializeScrapingDisplay at each
      // run's start.
      _StatisticsCache += count;
      LabelCachedValue.Text = _StatisticsCache.ToString();
      if (_ForceRefresh) LabelCachedValue.Refresh();
    }

    #endregion

  }
}
