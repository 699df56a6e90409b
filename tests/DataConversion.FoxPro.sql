-- A small Mellelix FoxPro 6 data set for DataConversionTests, under the FoxPro table and column names.
-- Declared types stand for the FoxPro field types: DATE, LOGICAL, NUMERIC, INTEGER, TEXT.
CREATE TABLE control (finyear DATE, nextaudit INTEGER, nextbatch INTEGER, nextinv INTEGER, nextcust INTEGER, nexttrans INTEGER);
INSERT INTO control VALUES ('2025-04-01', 500, 40, 900, 120, 700);
CREATE TABLE staff (code TEXT, first TEXT, last TEXT, email TEXT, phone TEXT, mobile TEXT, active LOGICAL);
INSERT INTO staff VALUES ('AB', 'Anna', 'Bell', 'anna@example.test', '111', '', 1), ('CD', 'Carl', 'Dunn', '', '', '222', 0), ('XX', '', '', '', '', '', 1);
CREATE TABLE glchart (code TEXT, name TEXT, type TEXT, total LOGICAL, active LOGICAL);
INSERT INTO glchart VALUES ('1000', 'Bank', 'A', 0, 1), ('4000', 'Sales', 'I', 0, 1), ('6000', 'Expenses', 'E', 0, 1), ('4000', 'Sales again', 'I', 0, 1);
CREATE TABLE ctllinks (link TEXT, code TEXT);
INSERT INTO ctllinks VALUES ('TradeInSales', '4000'), ('TradeInPurchases', '6000');
CREATE TABLE glbal (code TEXT, branch INTEGER, year DATE, month INTEGER, amount NUMERIC);
INSERT INTO glbal VALUES ('4000', 1, '2025-04-01', 4, 1500.5), ('6000', 1, '2025-04-01', 13, 20);
CREATE TABLE glbudget (code TEXT, year DATE, m1 NUMERIC, m2 NUMERIC, m3 NUMERIC, m4 NUMERIC, m5 NUMERIC, m6 NUMERIC, m7 NUMERIC, m8 NUMERIC, m9 NUMERIC, m10 NUMERIC, m11 NUMERIC, m12 NUMERIC);
INSERT INTO glbudget VALUES ('4000', '2025-04-01', 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100), ('6000', '2025-04-01', 50, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 50);
CREATE TABLE glbatch (batch INTEGER, date DATE, desc TEXT, posted LOGICAL);
INSERT INTO glbatch VALUES (7, '2025-05-01', 'May', 1), (8, '2025-06-01', 'June', 0);
CREATE TABLE gljnl (code TEXT, branch INTEGER, date DATE, batch INTEGER, audit INTEGER, debit NUMERIC, credit NUMERIC, desc TEXT, ref TEXT);
INSERT INTO gljnl VALUES ('1000', 1, '2025-05-02', 7, 401, 115, 0, 'Cash sale', 'R1'), ('4000', 1, '2025-05-02', 7, 401, 0, 115, 'Cash sale', 'R1');
CREATE TABLE banking (bank TEXT, date DATE, amount NUMERIC, ref TEXT, banked LOGICAL);
INSERT INTO banking VALUES ('1000', '2025-05-02', 115, 'D1', 1), ('1000', '2025-05-03', 40, 'D2', 0);
CREATE TABLE bankrec (bank TEXT, stmtdate DATE, stmtbal NUMERIC, complete LOGICAL);
INSERT INTO bankrec VALUES ('1000', '2025-05-31', 115, 1), ('1000', '2025-06-30', 155, 0);
CREATE TABLE payees (name TEXT, bankacct TEXT, code TEXT, ref TEXT);
INSERT INTO payees VALUES ('Power Co', '01-0001-0000001-00', '6000', 'P1'), ('', '02-0002', '6000', '');
CREATE TABLE reprints (report TEXT, title TEXT, date DATE, audit INTEGER);
INSERT INTO reprints VALUES ('GLTrial', 'Trial balance May', '2025-05-31', 401), ('GLJournal', 'Journals May', '2025-05-31', 401);
CREATE TABLE bankimp (bank TEXT, date DATE, amount NUMERIC, other TEXT, partic TEXT, ref TEXT, done LOGICAL);
INSERT INTO bankimp VALUES ('1000', '2025-06-02', -80, 'Power Co', 'June', 'P1', 0), ('9999', '2025-06-03', 10, 'Nobody', '', '', 0);
CREATE TABLE bankrule (matchtext TEXT, code TEXT, desc TEXT);
INSERT INTO bankrule VALUES ('POWER', '6000', 'Power bills'), ('RENT', '7000', 'Rent');
CREATE TABLE gsttax (code TEXT, desc TEXT, rate NUMERIC, date DATE);
INSERT INTO gsttax VALUES ('S', 'Standard', 15, '2010-10-01'), ('Z', 'Zero rated', 0, '2000-01-01');
CREATE TABLE fatypes (type TEXT);
INSERT INTO fatypes VALUES ('Vehicles'), ('Computers');
CREATE TABLE falocs (location TEXT);
INSERT INTO falocs VALUES ('Office'), ('Yard');
CREATE TABLE faglcode (type TEXT, asset TEXT, accum TEXT, deprn TEXT);
INSERT INTO faglcode VALUES ('Vehicles', '1000', '1000', '6000'), ('Boats', '1000', '1000', '6000');
CREATE TABLE assets (code TEXT, desc TEXT, type TEXT, location TEXT, qty NUMERIC, purdate DATE, cost NUMERIC, disposed LOGICAL, dispdate DATE);
INSERT INTO assets VALUES ('V1', 'Van', 'Vehicles', 'Yard', 0, '2024-07-01', 30000, 0, NULL), ('C1', 'Laptop', 'Computers', 'Office', 3, '2025-01-15', 2000, 0, NULL);
CREATE TABLE locations (locnum INTEGER, name TEXT, add1 TEXT, add2 TEXT, add3 TEXT, add4 TEXT, postcode TEXT, phone TEXT, fax TEXT, active LOGICAL, sales TEXT, purch TEXT, cstock TEXT, emailaddr TEXT, contact TEXT);
INSERT INTO locations VALUES (1, 'Main Store', 'Mellelix Ltd', '12A High Street', 'Town', '', '1000', '333', '', 1, '', '', '', 'shop@example.test', 'Anna'), (2, '** Unassigned **', '', '', '', '', '', '', '', 1, '', '', '', '', '');
CREATE TABLE products (code TEXT, desc TEXT, latest NUMERIC, avgcost NUMERIC, sell1 NUMERIC);
INSERT INTO products VALUES ('P100', 'Widget from FoxPro', 30, 28, 50), ('P200', 'Gadget', 10, 9.5, 20);
CREATE TABLE debtors (code TEXT, name TEXT, first TEXT, last TEXT, add1 TEXT, add2 TEXT, add3 TEXT, postcode TEXT, phone TEXT, fax TEXT, email TEXT, crlimit NUMERIC, active LOGICAL);
INSERT INTO debtors VALUES ('C001', 'Acme Ltd', 'Ann', 'Acme', '1 Road', 'Suburb', 'City', '1010', '444', '', 'acme@example.test', 5000, 1), ('C002', 'Beta Ltd', '', '', '', '', '', '', '', '', '', 0, 1);
CREATE TABLE fldnames (itext1 TEXT, itext2 TEXT, itext3 TEXT, itext4 TEXT, itext5 TEXT, itext6 TEXT, iline1 TEXT, iline2 TEXT, iline3 TEXT, iline4 TEXT, idate1 TEXT, idate2 TEXT);
INSERT INTO fldnames VALUES ('Site', '', '', '', '', '', '', '', '', '', 'Installed', '');
CREATE TABLE invidx (debtor TEXT, invnum TEXT, name TEXT, link INTEGER, recurring LOGICAL, hold LOGICAL, freight NUMERIC, rounding NUMERIC, audit INTEGER,
  u1 TEXT, u2 TEXT, u3 TEXT, u4 TEXT, u5 TEXT, u6 TEXT, due DATE, ref TEXT, method TEXT, jmjobid INTEGER, date1 DATE, date2 DATE, invtitle TEXT, ddate DATE,
  psemailw LOGICAL, freqnum INTEGER, freqtype INTEGER, delalink INTEGER, date DATE, total NUMERIC, posted INTEGER, ordnum TEXT, location INTEGER);
INSERT INTO invidx VALUES ('C001', 'INV1', 'Acme Ltd', 1, 0, 0, 5, 0, 601, 'North site', '', '', '', '', '', '2025-06-20', 'R-1', 'Courier', 0, '2025-06-01', NULL, 'Tax Invoice', '2025-06-05', 1, 0, 0, 0, '2025-06-01', 95, 1, 'PO-9', 1),
  ('', 'INV4', 'Cash sale', 4, 0, 0, 0, 0, 604, '', '', '', '', '', '', '2025-06-20', '', '', 0, '2025-06-01', '2025-06-01', '', '2025-06-01', 0, 0, 0, 0, '2025-06-01', 10, 0, '', 0),
  ('ZZZ', 'INV2', 'Unknown Ltd', 2, 0, 0, 0, 0, 602, '', '', '', '', '', '', '2025-06-20', '', '', 0, '2025-06-01', '2025-06-01', '', '2025-06-01', 0, 0, 0, 0, '2025-06-01', 20, 0, '', 0),
  ('C001', 'INV3', 'Acme Ltd', 3, 0, 0, 0, 0, 603, 'South site', '', '', '', '', '', '2025-06-20', '', '', 0, '2025-06-01', '2025-06-01', '', '2025-06-01', 0, 0, 0, 0, '2025-06-01', 0, 0, '', 0);
CREATE TABLE invln (link INTEGER, extend NUMERIC, code TEXT, desc TEXT, qty NUMERIC, rate NUMERIC, cost NUMERIC, note TEXT, serial LOGICAL, serialc TEXT, doldisc NUMERIC, bldupid INTEGER, bldup LOGICAL, gstcode TEXT);
INSERT INTO invln VALUES (1, 100, 'P100', 'Widget', 2, 50, 28, '', 0, '', 10, 0, 0, 'S'),
  (1, 0, '/N', 'Note', 0, 0, 0, 'Deliver on Friday', 0, '', 0, 0, 0, 'Q'),
  (1, 95, '/S', 'Subtotal', 0, 0, 0, '', 0, '', 0, 0, 0, 'S'),
  (1, 0, '/B', 'Buildup', 0, 0, 0, '', 0, '', 0, 3, 1, 'S'),
  (2, 20, 'P200', 'Gadget', 1, 20, 10, '', 0, '', 0, 0, 0, 'S');
