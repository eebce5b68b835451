using System;
using System.Collections.Generic;

namespace DrabeNo {
    public class Video : IDisposable {
        private VideoForm m_video;  // private reference to the video form

        /// <summary>
        /// Each mode flag is set once and never cleared, not even by Cls, so the first kind of plot
        /// used fixes the mode for this object's lifetime.
        /// </summary>
        private bool m_realtimePlot; // is it a real time plot?
        private bool m_realtimePoint;
        private bool m_realtimeSeries;
        private bool m_replayPlot; // is it a replay of an previously saved results?
        private bool m_replaySeries;
        private bool m_replayMatrix;

        private List<Vector> m_SeriesToPlay = new List<Vector>(); // this is the list of all the vectors that will be graphed
        private List<Matrix> m_MatrixToPlay = new List<Matrix>(); // this is the list of all the matrices to be plotted

        public Video() {
            m_realtimePlot = false; // initialize to false
            m_replayPlot = false; // initialize to false
            m_replaySeries = false;
            m_replayMatrix = false;
            m_realtimePoint = false;
            m_realtimeSeries = false;

            // The form is created and shown at construction, so every setter below acts on a form
            // already on screen.
            m_video = new VideoForm(); // create a new form
            m_video.Show(); // and show it
        }

        /// <summary>
        /// The form is closed only on an explicit Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                m_video.Close(); // make sure we close the animation form
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void AddTitle(string title) {
            m_video.AddTitle(title);
        }

        public void AddXLabel(string xLabel) {
            m_video.AddXLabel(xLabel);
        }

        public void AddYLabel(string yLabel) {
            m_video.AddYLabel(yLabel);
        }

        /// <summary>
        /// Only queued here; nothing is drawn until PlayVideo hands the queue to the form.
        /// </summary>
        public void AddSeries(Vector v) {
            m_SeriesToPlay.Add(v); // add it to the list of vectors to play.
        }

        /// <summary>
        /// Only queued here; nothing is drawn until PlayMatrixVideo hands the queue to the form.
        /// </summary>
        public void AddMatrix(Matrix m) {
            m_MatrixToPlay.Add(m); // add to the matrix to the list to play
        }
        public void AddXLimits(double left, double right) {
            m_video.AddXLimits(left, right);
        }

        public void AddYLimits(double bottom, double top) {
            m_video.AddYLimits(bottom, top);
        }

        public void AddXInterval(double interval) {
            m_video.AddXInterval(interval);
        }

        public void AddYInterval(double interval) {
            m_video.AddYInterval(interval);
        }

        public void SetContrast(byte contrast) {
            if (contrast < 0)
                throw new InvalidOperationException("Negative contrast values are not permitted");

            m_video.SetContrast(contrast);
        }

        public void SetBackgroundColour(string colour) {
            m_video.SetBackgroundColour(colour);
        }

        public void AddLegend(string legend) {
            m_video.AddLegend(legend);
        }

        public void AddAnnotation(double x, double y, string annotation) {
            m_video.AddAnnotation(x, y, annotation);
        }

        public void AddAnnotation(double x, double y, string annotation, string colour) {
            m_video.AddAnnotation(x, y, annotation, colour);
        }

        public void Cls() {
            m_video.Clear();
        }

        public void DisplayLegends(bool display) {
            if (display)
                m_video.DisplayLegends(true);  // turn on legend display
            else
                m_video.DisplayLegends(false);
        }
        public void PlayVideo(Vector t) {
            bool result = true; // assume everything goes well

            // check to see if the vector sizes are all the same as the time vector  
            for (int i = 0; i < m_SeriesToPlay.Count; i++) {
                // Every queued vector must have one value per time step: with t.Dim of 100, each
                // series needs Dim 100. An empty queue passes this check.
                if (t.Dim != m_SeriesToPlay[i].Dim) {
                    result = false; // if one is not the same as the time vector then reject the time vector
                    break;
                }
            }

            // The dimension check runs before any flag is set, so a rejected time vector leaves
            // the mode unchanged and the call can be retried.
            if (result) {
                if (!m_realtimePlot) {
                    m_replayPlot = true; // this is a saved animation to be played back

                    // A series replay and a matrix replay exclude each other, so only one of the
                    // two queues is ever passed to the form.
                    if (!m_replayMatrix) {
                        m_replaySeries = true;
                        // configure the video form
                        Realtime_form_configure(false);

                        // everything passes go
                        m_video.AddVideoSeries(m_SeriesToPlay, t);
                    } else {
                        throw new InvalidOperationException("It is not possible to combine a series replay with a matrix replay");
                    }
                } else {
                    throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
                }
            } else {
                throw new InvalidOperationException("All vectors to play must have the same dimension as the time vector");
            }
        }

        public void PlayMatrixVideo(Vector t) {
            // One matrix is needed per time step: a time vector with Dim 50 needs exactly 50
            // queued matrices.
            bool result = true; // assume everything goes well

            // check to see if the number of matrices is the same as the time vector dimension
            if (t.Dim != m_MatrixToPlay.Count) {
                result = false;
            }

            if (result) {
                if (!m_realtimePlot) {
                    m_replayPlot = true; // this is a saved animation to be played back

                    if (!m_replaySeries) {
                        m_replayMatrix = true;
                        // configure the video form
                        Realtime_form_configure(false);

                        // everything passes go
                        m_video.AddMatrixToPlay(m_MatrixToPlay, t);
                    } else {
                        throw new InvalidOperationException("It is not possible to combine a series replay with a matrix replay");
                    }
                } else {
                    throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
                }
            } else {
                throw new InvalidOperationException("The numbr of matrices must be the same as the dimension as the time vector");
            }
        }

        public void AddRealTimePoint(int index, double pt, double t) {

            // The mode flags are latched before the form is called, so live mode stays set even if
            // the form call then fails.
            if (!m_replayPlot) {
                m_realtimePlot = true;
                if (!m_realtimeSeries) {
                    m_realtimePoint = true;
                    // configure the video form
                    Realtime_form_configure(true);
                    // The playback controls are hidden on every point added, not only the first.
                    m_video.AddRealTimePoint(index, pt, t); // index indicates the nth plot
                } else {
                    throw new InvalidOperationException("It is not possible to combine a real time point plot with a real time series plot");
                }
            } else {
                throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
            }
        }

        public void AddRealTimeSeries(int index, Vector x, Vector y) {
            if (!m_replayPlot) {
                m_realtimePlot = true;

                if (!m_realtimePoint) {
                    m_realtimeSeries = true;
                    // configure the video form
                    Realtime_form_configure(true);

                    // A null x or y is silently skipped, but the call has already latched live
                    // series mode.
                    if ((m_video != null) && ((x != null) && y != null)) {
                        m_video.AddRealTimeSeries(index, x, y); // index indicates the nth plot
                    }
                } else {
                    throw new InvalidOperationException("It is not possible to combine a real time point plot with a real time series plot");
                }
            } else {
                throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
            }
        }
        
        public void AddRealTimeSeries(int index, Vector x, Vector y, string color, string style, int weight) {
            if (!m_replayPlot) {
                m_realtimePlot = true;

                if (!m_realtimePoint) {
                    m_realtimeSeries = true;
                    // configure the video form
                    Realtime_form_configure(true);

                    if ((m_video != null) && ((x != null) && y != null)) {
                        m_video.AddRealTimeSeries(index, x, y, color, style, weight); // index indicates the nth plot
                    }
                } else {
                    throw new InvalidOperationException("It is not possible to combine a real time point plot with a real time series plot");
                }
            } else {
                throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
            }
        }

        public void AddRealTimeMatrix(Matrix m) {
            if (!m_replayPlot) {
                m_realtimePlot = true;

                if (!m_realtimePoint) {
                    // A live matrix counts as a series plot, so it excludes later point plots and
                    // is accepted alongside live series.
                    m_realtimeSeries = true;
                    // configure the video form
                    Realtime_form_configure(true);

                    m_video.AddRealTimeMatrix(m);
                } else {
                    throw new InvalidOperationException("It is not possible to combine a real time point plot with a real time series plot");
                }
            } else {
                throw new InvalidOperationException("It is not possible to combine a real time plot with a static replay");
            }
        }

        /// <summary>
        /// This goes straight to the form without reading or setting any mode flag.
        /// </summary>
        public void AddRealTimeSeries2(int index, Vector x, Vector y) {
            m_video.AddRealTimeSeries2(index, x, y);
        }

        /// <summary>
        /// Live plots have nothing to replay, so the progress bar and the playback buttons are
        /// hidden. Replays show them again.
        /// </summary>
        private void Realtime_form_configure(bool realTime) {
            if (realTime) {
                // set the invisibility of constrols
                m_video.barProgress.Visible = false;
                m_video.btnFastForward.Visible = false;
                m_video.btnFastReverse.Visible = false;
                m_video.btnPause.Visible = false;
                m_video.btnPlay.Visible = false;
                m_video.btnStop.Visible = false;
                m_video.btnToEnd.Visible = false;
                m_video.btnToStart.Visible = false;
            } else {
                //set the visibility of controls
                m_video.barProgress.Visible = true;
                m_video.btnFastForward.Visible = true;
                m_video.btnFastReverse.Visible = true;
                m_video.btnPause.Visible = true;
                m_video.btnPlay.Visible = true;
                m_video.btnStop.Visible = true;
                m_video.btnToEnd.Visible = true;
                m_video.btnToStart.Visible = true;
            }
        }
    }
}
