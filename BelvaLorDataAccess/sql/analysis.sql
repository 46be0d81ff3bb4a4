-- The analysis database (analysis.dat): the measurements the analysis groups are computed from.
CREATE TABLE analysis_measure (
  measure_guid TEXT COLLATE NOCASE,
  datum DATETIME,
  sex TEXT COLLATE NOCASE,
  age INT DEFAULT 0,
  height DOUBLE DEFAULT 0,
  weight DOUBLE DEFAULT 0,
  rz DOUBLE DEFAULT 0,
  xc DOUBLE DEFAULT 0,
  pa DOUBLE DEFAULT 0,
  rz_h DOUBLE DEFAULT 0,
  xc_h DOUBLE DEFAULT 0,
  ffm DOUBLE DEFAULT 0,
  fm DOUBLE DEFAULT 0,
  fmpercent DOUBLE DEFAULT 0,
  bcm DOUBLE DEFAULT 0,
  ecw_percent DOUBLE DEFAULT 0,
  tbw DOUBLE DEFAULT 0,
  bmi DOUBLE DEFAULT 0,
  Country TEXT COLLATE NOCASE,
  MeterType TEXT COLLATE NOCASE
);
