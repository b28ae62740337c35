// Runs the app's startup, its queued dispatcher work, then exit.
new SilverlightApplication1.App().Run();
