/*
 * Shows popup notifications for events raised by a notification service. One process-wide
 * instance, created by Initialize, subscribes to four service events and marshals each handler
 * onto the UI thread through RunUI. It keeps one borderless popup form per notification key and
 * stacks the popups up from the bottom-left of the primary screen. The popup's close and show
 * buttons only call back into the service. Closing and opening entities happen in this class's
 * handlers for the service's cleared and open-request events. DisposeInstance unsubscribes, closes
 * every popup and allows a later Initialize.
 */
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    public sealed class NotificationPresenter : IDisposable
    {
        private readonly INotificationService _notificationService;
        private bool _disposed;

        #region Singleton
        private static NotificationPresenter _instance;

        /// <summary>
        /// Throws until Initialize has run, and again after DisposeInstance.
        /// </summary>
        public static NotificationPresenter Instance
        {
            get
            {
                if (_instance == null)
                    throw new InvalidOperationException("NotificationPresenter is not initialized.");

                return _instance;
            }
        }

        /// <summary>
        /// A check outside the lock lets later calls skip locking, and a second check inside the
        /// lock stops two threads from both creating an instance. Once an instance exists, the
        /// service argument is only null-checked and is otherwise ignored.
        /// </summary>
        public static NotificationPresenter Initialize(INotificationService notificationService)
        {
            if (notificationService == null)
                throw new ArgumentNullException(nameof(notificationService));

            if (_instance != null)
                return _instance;

            lock (_syncRoot)
            {
                if (_instance == null)
                    _instance = new NotificationPresenter(notificationService);

                return _instance;
            }
        }

        /// <summary>
        /// Clears the field after disposing, so a later Initialize builds a fresh instance.
        /// </summary>
        public static void DisposeInstance()
        {
            lock (_syncRoot)
            {
                if (_instance == null)
                    return;

                _instance.Dispose();
                _instance = null;
            }
        }
        #endregion

        /// <summary>
        /// Maps each notification key to its popup form. PositionPopups stacks the forms in the
        /// order this dictionary enumerates them.
        /// </summary>
        private readonly Dictionary<string, Form> _popups = new Dictionary<string, Form>();

        #region Constructor
        private NotificationPresenter(INotificationService notificationService)
        {
            if (notificationService == null)
                throw new ArgumentNullException(nameof(notificationService));

            _notificationService = notificationService;
            // Dispose removes these same four handlers.
            _notificationService.NotificationChanged += OnChanged;
            _notificationService.NotificationCleared += OnCleared;
            _notificationService.OpenEntityFormRequested += OnOpenEntityFormRequested;
            _notificationService.OpenEntityListRequested += OnOpenEntityListRequested;
        }
        #endregion


        /// <summary>
        /// Ignored after disposal. Any popup already shown for the same key is closed first, so a
        /// key never has two popups at once.
        /// </summary>
        private void OnChanged(object sender, NotificationChangedEventArgs e)
        {
            if (_disposed || e == null)
                return;

            RunUI(() =>
            {
                PlaySound();

                ClosePopup(e.NotificationKey);

                var ucNotification = new UcNotification();
                ucNotification.SetMessage(e.Message);
                ucNotification.SetImage(e.NotificationImage);

                // The show button appears only when an entity type is set. It opens a single
                // entity when an id is present, and otherwise the entity list.
                bool showEntityButton = e.EntityType != null;
                ucNotification.SetShowVisible(showEntityButton);

                ucNotification.CloseClicked += () =>
                {
                    _notificationService.Clear(e.NotificationKey);
                };

                if (showEntityButton)
                {
                    ucNotification.ShowClicked += () =>
                    {
                        if (e.SingleEntityId.HasValue)
                        {
                            _notificationService.OpenSingleEntity(e.NotificationKey, e.EntityType, e.SingleEntityId.Value);
                            return;
                        }

                        _notificationService.OpenEntityList(e.NotificationKey, e.EntityType);
                    };
                }


                // The location is not set here. PositionPopups assigns it after the form is added
                // to _popups, and AnimateShow then treats that location as the final slot.
                var popupForm = new Form
                {
                    FormBorderStyle = FormBorderStyle.None,
                    ShowInTaskbar = false,
                    StartPosition = FormStartPosition.Manual,
                    Size = new Size(ucNotification.Width, ucNotification.Height),
                    Owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null,
                    Tag = e.EntityType
                };

                ucNotification.Dock = DockStyle.Fill;
                popupForm.Controls.Add(ucNotification);

                _popups[e.NotificationKey] = popupForm;

                PositionPopups();
                AnimateShow(popupForm);
            });
        }

        /// <summary>
        /// A null or empty key closes every popup. Unlike the other handlers, this one does not
        /// check _disposed.
        /// </summary>
        private void OnCleared(object sender, string notificationKey)
        {
            RunUI(() =>
            {
                if (string.IsNullOrEmpty(notificationKey))
                {
                    CloseAll();
                    return;
                }

                ClosePopup(notificationKey);
            });
        }

        private void OnOpenEntityFormRequested(object sender, OpenEntityFormRequestedEventArgs e)
        {
            if (_disposed || e == null)
                return;

            RunUI(() =>
            {
                OpenEntityForm(e.EntityType, e.EntityId);
            });
        }

        private void OnOpenEntityListRequested(object sender, OpenEntityListRequestedEventArgs e)
        {
            if (_disposed || e == null)
                return;

            RunUI(() =>
            {
                OpenEntityList(e.EntityType);
            });
        }

        /// <summary>
        /// If no list action is registered for the type, the null-conditional call does nothing.
        /// </summary>
        private void OpenEntityList(Type entityType)
        {
            var action = EntityActionService.GetEntityAction(
                            entityType,
                            Framework.UI.EntityActionType.List);

            action?.Invoke(true);
        }

        private void OpenEntityForm(Type entityType, int entityId)
        {
            var action = EntityActionService.GetEntityAction(
                            entityType,
                            Framework.UI.EntityActionType.Edit);

            action?.Invoke(true, new[] { entityId });
        }

        /// <summary>
        /// Fades in over 20 steps of about 10 ms. Opacity goes from 0 to 1 (20 × 0.05) while the
        /// popup rises 40 px (20 × 2) from 40 px below its slot. The popups are then restacked, so
        /// the popup ends in its slot even when others closed meanwhile.
        /// </summary>
        private async void AnimateShow(Form form)
        {
            if (form == null || form.IsDisposed) return;

            var finalLocation = form.Location; // موقعیت نهایی که تعیین شده
            form.Opacity = 0;
            form.Location = new Point(finalLocation.X, finalLocation.Y + 40);
            form.Show();

            for (int i = 0; i < 20; i++)
            {
                // Disposal is checked on every step, because the popup can be closed by ClosePopup
                // while the animation awaits.
                if (form.IsDisposed) return;

                await Task.Delay(10);

                // شفافیت نرم‌تر
                double step = 0.05;
                form.Opacity = form.Opacity + step;
                // Adding 0.05 twenty times can overshoot slightly because of floating-point error,
                // so the opacity is clamped at 1.
                if (form.Opacity > 1) form.Opacity = 1;

                // بالا رفتن نرم با پله 2
                form.Top -= 2;
            }

            // تضمین موقعیت نهایی
            if (!form.IsDisposed)
            {
                PositionPopups();
            }
        }
        /// <summary>
        /// For example, with a working-area height of 1040 and popups 100 px high, the first popup
        /// is placed at Y 890 (1000 − 110) and the second at Y 780. Disposed or null forms take up
        /// no space.
        /// </summary>
        private void PositionPopups()
        {
            var screen = Screen.PrimaryScreen.WorkingArea;

            int left = 10;
            int bottom = screen.Height - 40;

            foreach (var item in _popups)
            {
                var form = item.Value;

                if (form == null || form.IsDisposed)
                    continue;

                bottom -= form.Height + 10;
                form.Location = new Point(left, bottom);
            }
        }

        /// <summary>
        /// The entry is removed even when its form was already disposed, and the remaining popups
        /// are then restacked to close the gap.
        /// </summary>
        private void ClosePopup(string notificationKey)
        {
            if (string.IsNullOrEmpty(notificationKey))
                return;

            if (_popups.TryGetValue(notificationKey, out var form))
            {
                if (form != null && !form.IsDisposed)
                    form.Close();

                _popups.Remove(notificationKey);
                PositionPopups();
            }
        }

        private void CloseAll()
        {
            // Iterates over a copy of the keys, because ClosePopup removes entries and changing a
            // Dictionary during foreach would throw.
            foreach (var key in new List<string>(_popups.Keys))
                ClosePopup(key);
        }

        /// <summary>
        /// The field is static, so the throttle is shared by every instance. Sounds at 0 s and 2.1
        /// s both play, while one at 1.5 s is skipped.
        /// </summary>
        private static DateTime _lastSound = DateTime.MinValue;
        private void PlaySound()
        {
            if ((DateTime.Now - _lastSound).TotalSeconds < 2)
                return;

            _lastSound = DateTime.Now;
            SystemSounds.Exclamation.Play();
        }

        /// <summary>
        /// Uses the first open form as the marshaling target. When no form is open, or when already
        /// on the UI thread, the action runs inline on the caller's thread.
        /// </summary>
        private void RunUI(Action action)
        {
            if (action == null)
                return;

            var mainForm = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;

            if (mainForm != null && mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(action);
                return;
            }

            action();
        }

        private static readonly object _syncRoot = new object();

        /// <summary>
        /// Repeat calls return early. _disposed is set before anything else, so the event handlers
        /// that check it do nothing afterwards. CloseAll runs on the calling thread, not through
        /// RunUI.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;

            _disposed = true;

            _notificationService.NotificationChanged -= OnChanged;
            _notificationService.NotificationCleared -= OnCleared;
            _notificationService.OpenEntityFormRequested -= OnOpenEntityFormRequested;
            _notificationService.OpenEntityListRequested -= OnOpenEntityListRequested;

            CloseAll();
        }
    }
}
